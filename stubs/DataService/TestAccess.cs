// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
namespace Jalbeno.DataService;

// For tests only: nothing in the web app calls it. The seed gives no user a product role (licence);
// a test grants one here before it signs the user in, so that the next token carries it.
public static class TestAccess
{
    public static void GrantProductRole(string logonName, string productRole)
    {
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            var user = store.FindUser(logonName)
                ?? throw new ArgumentException($"Unknown user {logonName}.", nameof(logonName));
            if (!user.ProductRoles.Contains(productRole))
            {
                user.ProductRoles.Add(productRole);
            }
        }
    }
}
