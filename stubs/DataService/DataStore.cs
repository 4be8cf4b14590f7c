// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.WCF.AttachmentService.Contracts.DataContracts;
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WCF.ContactService.Contracts.DataContracts;
using Jalbeno.WCF.MasterDataService.Contracts.DataContracts;
using Jalbeno.WCF.ProductionService.Contracts.DataContracts;

namespace Jalbeno.DataService;

// All data of the stand-in, loaded once per process from SeedData and changed in memory by the writes.
// Other parts of this partial class load their own seed files in LoadParts. Lock SyncRoot around reads
// and writes of the lists.
public partial class DataStore
{
    private static readonly Lazy<DataStore> s_instance = new(() => new DataStore());

    private DataStore()
    {
        Core = SeedLoader.LoadSeed<CoreSeed>("Core.json");
        ReloadLookups();
        LoadParts();
    }

    public static DataStore Instance => s_instance.Value;

    public object SyncRoot { get; } = new();

    private CoreSeed Core { get; }

    public string ServiceTag => Core.ServiceTag;
    public string DatabaseIdentifier => Core.DatabaseIdentifier;
    public bool PublicUserEnabled => Core.PublicUserEnabled;

    public List<StoredUser> Users => Core.Users;
    public List<PersonSearchResult> Persons => Core.Persons;
    public List<BodyMeasurement> BodyMeasurements => Core.BodyMeasurements;
    public List<StoredPersonAttachment> PersonAttachments => Core.PersonAttachments;
    public List<StoredProduction> Productions => Core.Productions;
    public List<Role> Roles => Core.Roles;
    public List<RoleJobStep> RoleJobSteps => Core.RoleJobSteps;
    public List<StoredFile> ProductionAttachments => Core.ProductionAttachments;
    public List<StoredFile> RoleJobStepAttachments => Core.RoleJobStepAttachments;

    // Lookups (read-only reference lists) are the stand-in's cache: ClearCache reads them anew.
    public Lookups Lookups { get; private set; }

    public void ReloadLookups()
    {
        var lookups = SeedLoader.LoadSeed<Lookups>("Lookups.json");
        lock (SyncRoot)
        {
            Lookups = lookups;
        }
    }

    // The user with the logon name (any case), or null.
    public StoredUser FindUser(string logonName)
    {
        lock (SyncRoot)
        {
            return Users.FirstOrDefault(u => string.Equals(u.LogonName, logonName, StringComparison.OrdinalIgnoreCase));
        }
    }

    partial void LoadParts();
}

public class CoreSeed
{
    public string ServiceTag { get; set; }
    public string DatabaseIdentifier { get; set; }
    public bool PublicUserEnabled { get; set; }
    public List<StoredUser> Users { get; set; } = new();
    public List<PersonSearchResult> Persons { get; set; } = new();
    public List<BodyMeasurement> BodyMeasurements { get; set; } = new();
    public List<StoredPersonAttachment> PersonAttachments { get; set; } = new();
    public List<StoredProduction> Productions { get; set; } = new();
    public List<Role> Roles { get; set; } = new();
    public List<RoleJobStep> RoleJobSteps { get; set; } = new();
    public List<StoredFile> ProductionAttachments { get; set; } = new();
    public List<StoredFile> RoleJobStepAttachments { get; set; } = new();
}

public class Lookups
{
    public Department[] Departments { get; set; } = [];
    public OwnerGroup[] OwnerGroups { get; set; } = [];
    public ContactCategory[] ContactCategories { get; set; } = [];
    public StoredShiftType[] ShiftTypes { get; set; } = [];
    public BodyMeasure[] BodyMeasures { get; set; } = [];
    public StoredSeason[] Seasons { get; set; } = [];
    public RoleJobStepCategory[] RoleJobStepCategories { get; set; } = [];
}

// A user of the data service. ProductRoles (licences) are empty in the seed: only TestAccess adds them.
public class StoredUser
{
    public string LogonName { get; set; }
    public string Password { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public int? PersonId { get; set; }
    public string[] PermissionRoles { get; set; } = [];
    internal List<string> ProductRoles { get; } = new();
    public bool IsPublicUser { get; set; }
    public string PasswordResetToken { get; set; }
    public DateTime? PasswordResetExpires { get; set; }
}

// A shift type with the persons it is valid for (empty: everybody), its validity period (null: open)
// and whether it is an absence or account type.
public class StoredShiftType
{
    public ShiftType ShiftType { get; set; }
    public bool IsAbsentOrAccount { get; set; }
    public int[] PersonIds { get; set; } = [];
    public DateTime? ValidFrom { get; set; }
    public DateTime? ValidTo { get; set; }
}

// A season; Current marks the ones that GetSeasons returns (GetAllSeasons returns all).
public class StoredSeason
{
    public Season Season { get; set; }
    public bool Current { get; set; }
}

public class StoredPersonAttachment
{
    public PersonAttachment Attachment { get; set; }
    public Jalbeno.WCF.MasterDataService.Contracts.SpecialPictureUsage? SpecialPictureUsage { get; set; }
    public string File { get; set; }
}

// A production with the seasons it is played in; Production.Roles stays empty in the store (see Roles).
public class StoredProduction
{
    public Production Production { get; set; }
    public int[] SeasonIds { get; set; } = [];
}

// An attached file of a production or role job step (OwnerId), read from SeedData/Files.
public class StoredFile
{
    public int Id { get; set; }
    public int OwnerId { get; set; }
    public string OriginalFileName { get; set; }
    public string File { get; set; }
}
