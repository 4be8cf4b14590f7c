/*
 * Contract with one operation that takes a GetProductionsRequest and returns productions wrapped
 * in GetProductionsResponse.
 */
using Jalbeno.WCF.ProductionService.Contracts.DataContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.ProductionService.Contracts.ServiceContracts
{
    [ServiceContract]
    public interface IProductionService
    {
        [OperationContract]
        GetProductionsResponse GetProductions(GetProductionsRequest request);
    }
}
