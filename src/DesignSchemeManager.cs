/*
 * Holds the editor's stack of blocks and a flat list of all their slots, and handles slot
 * selection. Blocks are spawned under Pivot at increasing y, DistanceBetweenBlocks apart. Removing
 * a block shifts every later block and the add-block control down by that step. LoadLevelPreset
 * clears all blocks, spawns one block per saved block preset, and copies its rails into the slots
 * with matching positions. Slots reach this class through the static Instance.
 */
using System.Collections.Generic;
using System.Linq;
using ChooChoo;
using UnityEngine;

public class DesignSchemeManager : MonoBehaviour
{
    [Header("Blocks")]
    public GameObject BlockPrefab;

    [Header("Misc")]
    public Transform AddBlockTransform;
    public List<Slot> Slots;
    public List<Block> Blocks;
    public Transform Pivot;
    public float NumberOfBlocks = 3;
    public float DistanceBetweenBlocks = 200f;

    private Vector3 nextBlockPosition;
    private List<Slot> selectedSlots;

    public static DesignSchemeManager Instance;
    
    private void Awake()
    {
        if (Instance == null)
        { Instance = this; }
        else
        {
            Destroy(gameObject);
        }

        Init();
    }

    private void Init()
    {
        Slots = new List<Slot>();
        Blocks = new List<Block>();
        nextBlockPosition = new Vector3(0f, 0f, 0f);
        selectedSlots = new List<Slot>();
    }

    private void Start()
    {
        // NumberOfBlocks is a float, but the loop just counts up to it, so the default of 3 spawns
        // three blocks at y 0, 200 and 400.
        for (int i = 0; i < NumberOfBlocks; i++)
        {
            SpawnBlock();
        }
    }

    public Block SpawnBlock()
    {
        var b = SpawnHelper.SpawnObj(BlockPrefab, Pivot, nextBlockPosition).GetComponent<Block>();
        // The next position is taken from where the block actually landed, so each new block sits
        // exactly one step above the last one spawned.
        nextBlockPosition = b.transform.localPosition;
        Blocks.Add(b);
        nextBlockPosition.y += DistanceBetweenBlocks;
        // Block fills its Slots list in Awake, and that must have run by the time SpawnObj returns
        // for these slots to be registered.
        Slots.AddRange(b.Slots);
        return b;
    }

    public void SelectSlot(int id)
    {
        var slot = Slots.FirstOrDefault(s => s.Id == id);

        // Shift-click adds a slot to the selection. A plain click, or shift-clicking a slot that
        // is already selected, unhighlights and clears the old selection and leaves only this
        // slot.
        if (Input.GetKey(KeyCode.LeftShift) && !selectedSlots.Contains(slot))
        {
            selectedSlots.Add(slot);
        }
        else
        {
            selectedSlots.ForEach(s => s.Deactivate());
            selectedSlots.Clear();
            selectedSlots.Add(slot);
        }
    }

    public void SetTypeOfActiveSlots(Rail.Type type)
    {
        selectedSlots.ForEach(s => s.SetType(type));
    }

    public void RemoveBlock(Block block)
    {
        // The index is read before removal, so it equals the position of the first block that must
        // move down.
        int index =  Blocks.IndexOf(block);
        foreach(Slot s in block.Slots)
        {
            Slots.Remove(s);
            selectedSlots.Remove(s);
        }
        Blocks.Remove(block);
        // Destroy only takes effect at the end of the frame, so the block is hidden right away.
        block.gameObject.SetActive(false);
        Destroy(block.gameObject);
        Vector3 vectorMoveDown = AddBlockTransform.localPosition;
        vectorMoveDown.y -= DistanceBetweenBlocks;
        AddBlockTransform.localPosition = vectorMoveDown;
        nextBlockPosition.y -= DistanceBetweenBlocks;
        // Example: with blocks at 0, 200 and 400, removing index 1 moves the 400 block to 200, and
        // the next spawn position drops from 600 to 400.
        for (int i = index; i < Blocks.Count; i++)
        {
            Vector3 vector = Blocks[i].transform.localPosition;
            vector.y -= DistanceBetweenBlocks;
            Blocks[i].transform.localPosition = vector;
        }
    }

    public void LoadLevelPreset(LevelDesignPreset preset)
    {
        RemoveAllBlocks();
        Vector3 vectorOfAddBlock = Vector3.zero;
        AddBlockTransform.localPosition = vectorOfAddBlock;
        foreach (BlockPreset bp in preset.BlockPresets)
        {
            // The add-block control moves up one step ahead of each spawn, so it ends one step
            // above the last block.
            vectorOfAddBlock.y += DistanceBetweenBlocks;
            AddBlockTransform.localPosition = vectorOfAddBlock;
            var b = SpawnBlock();

            foreach (Rail rail in bp.Rails)
            {
                // Rails whose position has no matching slot are ignored.
                var slot = b.Slots.FirstOrDefault(s => s.Position.Equals(rail.Position));
                if (slot != null)
                {
                    slot.FromRail(rail);
                }
            }
        }
    }
    private void RemoveAllBlocks()
    {
        // Removing from the end means each RemoveBlock has no later blocks to shift and the loop
        // never skips an entry. After n removals, nextBlockPosition.y has dropped by n steps,
        // which undoes the n spawns.
        for (int i = Blocks.Count - 1; i >= 0; i--)
        {
            RemoveBlock(Blocks[i]);
        }
    }
}
