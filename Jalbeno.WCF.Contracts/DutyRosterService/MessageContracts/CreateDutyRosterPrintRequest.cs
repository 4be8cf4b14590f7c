/*
 * Message contract whose body is one CreateDutyRosterPrintParameter, the argument of
 * CreateDutyRosterPrint, which replies with a CreateFileResultMessage.
 */
using Jalbeno.WCF.DutyRosterService.Contracts.DataContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.DutyRosterService.Contracts.MessageContracts
{
    [MessageContract]
    public class CreateDutyRosterPrintRequest
    {
        [MessageBodyMember]
        public CreateDutyRosterPrintParameter CreateDutyRosterPrintParameter { get; set; }
    }
}
