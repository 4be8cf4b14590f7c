// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using System.ServiceModel;
using Jalbeno.WCF.Common.Contracts.DataContracts;

namespace Jalbeno.DataService;

public static class Faults
{
    public static FaultException<ServiceException> Create(string message)
    {
        return new FaultException<ServiceException>(new ServiceException { Message = message }, message);
    }
}
