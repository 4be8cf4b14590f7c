/*
 * Message contract whose body is one CreateScheduleParameter, the argument of
 * ISchedulesService.CreateSchedule.
 */
using Jalbeno.WCF.SchedulesService.Contracts.DataContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.SchedulesService.Contracts.MessageContracts
{
    [MessageContract]
    public class CreateScheduleMessage
    {
        [MessageBodyMember]
        public CreateScheduleParameter CreateScheduleParameter { get; set; }
    }
}
