/*
 * Factory and generic form of the operation result. Failed gives Success false, the message and a
 * default ReturnValue; Succeeded gives Success true, the value and a null Message. The generic
 * class extends DataContracts.OperationResult, so it carries the same two fields plus the value.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.Common.Contracts.FaultContracts
{
    public static class OperationResult
    {
        public static OperationResult<T> Failed<T>(string message)
        {
            return new OperationResult<T> { Success = false, Message = message };
        }

        public static OperationResult<T> Succeeded<T>(T returnValue)
        {
            return new OperationResult<T> { Success = true, ReturnValue = returnValue };
        }
    }

    /// <summary>
    /// An operation result that carries the value the operation returned.
    /// </summary>
    [DataContract]
    public class OperationResult<T> : DataContracts.OperationResult
    {
        [DataMember]
        public T ReturnValue { get; set; }
    }
}
