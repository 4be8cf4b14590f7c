/*
 * An OperationResult with no added members, used as UpdateRoleJobStep's reply.
 */
using Jalbeno.WCF.Common.Contracts.DataContracts;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ProductionService.Contracts.DataContracts
{
    [DataContract]
    public class UpdateRoleJobStepResponse : OperationResult
    {
    }
}
