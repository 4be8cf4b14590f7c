/*
 * Wraps the Production array that IProductionService.GetProductions returns.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ProductionService.Contracts.DataContracts
{
    [DataContract]
    public class GetProductionsResponse
    {
        [DataMember]
        public Production[] Productions { get; set; }
    }
}
