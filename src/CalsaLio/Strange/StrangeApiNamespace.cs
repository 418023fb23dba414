// BindPurchasesCommand imports this namespace; nothing in it is used yet.
namespace CalsaLio.Strange.API
{
}
