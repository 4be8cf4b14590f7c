/*
 * Service contract with two operations: GetServiceInfo returns a ServiceInfo, and ClearCache takes
 * and returns nothing.
 */
using Jalbeno.WCF.SystemService.Contracts.DataContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.SystemService.Contracts.ServiceContracts
{
    [ServiceContract]
    public interface ISystemService
    {
        [OperationContract]
        ServiceInfo GetServiceInfo();

        [OperationContract]
        void ClearCache();
    }
}
