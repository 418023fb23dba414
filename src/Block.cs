/*
 * Builds one row of the design grid. On Awake it spawns three slot children at left, center and
 * right offsets plus a remove button, and keeps the slots in that order. ToBlockPreset turns the
 * row into a preset holding one rail per slot that has a type.
 */
using ChooChoo;
using System.Collections.Generic;
using UnityEngine;

public class Block : MonoBehaviour
{
    private Vector3 left;
    private Vector3 right;
    private Vector3 center;

    public GameObject RemoveButton;
    private Vector3 removeButtonPosition;

    public List<Slot> Slots { get; private set; }
    public GameObject Slot;
    private void Awake()
    {
        // All three points have y and z of zero and differ only in x, so the slots sit at -100, 0
        // and 100 along the block and the remove button sits further left at -200.
        removeButtonPosition = new Vector3(-200f, 0, 0);

        left = right = center = new Vector3();
        left.x = -100f;
        right.x = 100f;

        Slots = new List<Slot>();
        GenerateSlots();
    }

    private void GenerateSlots()
    {
        var s = SpawnHelper.SpawnObj(Slot, transform, left).GetComponent<Slot>();
        s.Position = Position.Left;
        Slots.Add(s);

        s = SpawnHelper.SpawnObj(Slot, transform, center).GetComponent<Slot>();
        s.Position = Position.Center;
        Slots.Add(s);

        s = SpawnHelper.SpawnObj(Slot, transform, right).GetComponent<Slot>();
        s.Position = Position.Right;
        Slots.Add(s);

        SpawnHelper.SpawnObj(RemoveButton, transform, removeButtonPosition);
    }
    
    public BlockPreset ToBlockPreset()
    {
        var preset = new BlockPreset();
        preset.Rails = new List<Rail>();
        foreach (Slot s in Slots)
        {
            var rail = s.ToRail();
            // Slots whose ToRail returns null (type None) are left out, so a block with no typed
            // slots yields a preset with an empty rail list.
            if(rail != null)
                preset.Rails.Add(rail);
        }
        return preset;
    }
}
