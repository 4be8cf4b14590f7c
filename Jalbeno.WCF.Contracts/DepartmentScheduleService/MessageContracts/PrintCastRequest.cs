/*
 * Message contract whose body holds one PrintCastParameter; renaming the property changes the body
 * element's name on the wire.
 */
using Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.DepartmentScheduleService.Contracts.MessageContracts
{
    [MessageContract]
    public class PrintCastRequest
    {
        [MessageBodyMember]
        public PrintCastParameter PrintCastParameter { get; set; }
    }
}
