/*
 * Contract for web calendar profiles: it lists public and personal profiles, reads, adds, updates
 * and deletes personal ones by Guid, lists data providers, and returns a calendar file.
 */
using Jalbeno.WCF.WebCalendarService.Contracts.DataContracts;
using System;
using System.IO;
using System.ServiceModel;

namespace Jalbeno.WCF.WebCalendarService.Contracts.ServiceContracts
{
    [ServiceContract]
    public interface IWebCalendarService
    {
        [OperationContract]
        WebCalendarProfile[] GetPublicWebCalendarProfiles();

        [OperationContract]
        WebCalendarProfile[] GetPersonalWebCalendarProfiles();

        [OperationContract]
        WebCalendarProfile GetPersonalWebCalendarProfile(Guid id);

        [OperationContract]
        WebCalendarProfileDataProvider[] GetPersonalWebCalendarProfileDataProviders();

        [OperationContract]
        void AddPersonalWebCalendarProfile(WebCalendarProfile profile);

        [OperationContract]
        void UpdatePersonalWebCalendarProfile(WebCalendarProfile profile);

        [OperationContract]
        void DeletePersonalWebCalendarProfile(Guid id);

        /// <summary>
        /// Returns a raw Stream, which WCF sends as the whole response body rather than as a data
        /// contract.
        /// </summary>
        [OperationContract]
        Stream GetCalendarFile(Guid profileId, CalendarMethod method);
    }
}
