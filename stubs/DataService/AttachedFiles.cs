// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
namespace Jalbeno.DataService;

// The files attached to productions and role job steps (lists of StoredFile), read from SeedData/Files.
internal static class AttachedFiles
{
    // The owner's files by id as contracts; null when the owner does not exist.
    public static T[] List<T>(Func<DataStore, bool> ownerExists, Func<DataStore, List<StoredFile>> files, int ownerId, Func<StoredFile, T> toContract)
    {
        _ = CallContext.CurrentUser;
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            return ownerExists(store) ? files(store).Where(a => a.OwnerId == ownerId).OrderBy(a => a.Id).Select(toContract).ToArray() : null;
        }
    }

    // The bytes of the file with the id; null when there is none.
    public static Stream Data(Func<DataStore, List<StoredFile>> files, int id)
    {
        _ = CallContext.CurrentUser;
        var store = DataStore.Instance;
        StoredFile file;
        lock (store.SyncRoot)
        {
            file = files(store).FirstOrDefault(a => a.Id == id);
        }
        return file == null ? null : new MemoryStream(SeedLoader.ReadFile(file.File), false);
    }
}
