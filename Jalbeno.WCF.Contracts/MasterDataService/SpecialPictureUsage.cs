using System.Runtime.Serialization;

namespace Jalbeno.WCF.MasterDataService.Contracts
{
    /// <summary>
    /// A special use of a picture attachment, e.g. the person's profile picture.
    /// </summary>
    [DataContract]
    public enum SpecialPictureUsage
    {
        [EnumMember]
        ProfilePicture = 1,
    }
}
