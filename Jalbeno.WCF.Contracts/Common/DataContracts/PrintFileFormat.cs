using System.Runtime.Serialization;

namespace Jalbeno.WCF.Common.Contracts.DataContracts
{
    /// <summary>
    /// Member names are shown to the user and give the file icon, e.g. Pdf gives "fa-file-pdf".
    /// </summary>
    [DataContract]
    public enum PrintFileFormat
    {
        [EnumMember]
        Pdf = 0,
    }
}
