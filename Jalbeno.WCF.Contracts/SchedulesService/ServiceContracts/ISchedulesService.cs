/*
 * Contract for schedules: list all of them, fetch one, and create one as a file returned in a
 * CreateFileResultMessage.
 */
using Jalbeno.WCF.Common.Contracts.MessageContracts;
using Jalbeno.WCF.SchedulesService.Contracts.DataContracts;
using Jalbeno.WCF.SchedulesService.Contracts.MessageContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.SchedulesService.Contracts.ServiceContracts
{
    [ServiceContract]
    public interface ISchedulesService
    {
        [OperationContract]
        Schedule[] GetSchedules();

        /// <summary>
        /// The id is passed as a string although Schedule.Id is an int, so callers convert it to
        /// text.
        /// </summary>
        [OperationContract]
        Schedule GetSchedule(string scheduleId);

        [OperationContract]
        CreateFileResultMessage CreateSchedule(CreateScheduleMessage request);
    }
}
