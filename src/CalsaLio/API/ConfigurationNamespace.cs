// QuestController imports this namespace; nothing in it is used yet.
namespace CalsaLio.API.Configuration
{
}
