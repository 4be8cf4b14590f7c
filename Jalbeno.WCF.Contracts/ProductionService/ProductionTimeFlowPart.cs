using Jalbeno.WCF.ProductionService.Contracts.DataContracts;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ProductionService.Contracts
{
    /// <summary>
    /// One part of a production's time flow with the scenes played in it.
    /// </summary>
    [DataContract]
    public class ProductionTimeFlowPart
    {
        [DataMember]
        public Scene[] Scenes { get; set; }
    }
}
