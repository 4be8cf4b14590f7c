/*
 * Editable form model for a personal-appointments web calendar profile that converts to and from
 * the service's profile contract. FromProfile copies the identity fields and, when settings exist,
 * the four include switches and two day offsets; ToProfile always builds a fresh settings object
 * from the model. The constructor and the DefaultValue attributes share the same defaults: every
 * appointment type included, 90 days back and 730 days ahead.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Jalbeno.WCF.WebCalendarService.Contracts.DataContracts;
using Jalbeno.WebCore.Properties;

namespace Jalbeno.WebCore.Models.WebCalendar
{
   public class PersonalAppointmentsWebCalendarProfileModel
   {
      /// <summary>
      /// Both the constructor and the DefaultValue attributes read these constants, so the two sets
      /// of defaults stay equal.
      /// </summary>
      private const int DaysOffsetInPastDefault = 90;
      private const int DaysOffsetInFutureDefault = 730;

      /// <summary>
      /// Sets every include flag to true and both day offsets to their defaults, so a model created
      /// directly starts with the full window and all appointment types.
      /// </summary>
      public PersonalAppointmentsWebCalendarProfileModel()
      {
         IncludeCastAppointments = true;
         IncludeDutyRosterAppointments = true;
         IncludeAbsenceAppointments = true;
         IncludeTravelAppointments = true;
         DaysOffsetInPast = DaysOffsetInPastDefault;
         DaysOffsetInFuture = DaysOffsetInFutureDefault;
      }

      /// <summary>
      /// The object initializer runs the constructor first, so when profile.Settings is null the
      /// model keeps the defaults rather than false and zero; e.g. a profile without settings
      /// yields all four flags true, 90 and 730.
      /// </summary>
      public static PersonalAppointmentsWebCalendarProfileModel FromProfile(PersonalAppointmentsWebCalendarProfile profile)
      {
         var profileModel = new PersonalAppointmentsWebCalendarProfileModel
         {
            Id = profile.Id,
            Name = profile.Name,
            Description = profile.Description,
            WebCalendarProfileDataProviderId = profile.WebCalendarProfileDataProviderId,
         };
         if (profile.Settings != null)
         {
            profileModel.IncludeCastAppointments = profile.Settings.IncludeCastAppointments;
            profileModel.IncludeDutyRosterAppointments = profile.Settings.IncludeDutyRosterAppointments;
            profileModel.IncludeAbsenceAppointments = profile.Settings.IncludeAbsenceAppointments;
            profileModel.IncludeTravelAppointments = profile.Settings.IncludeTravelAppointments;
            profileModel.DaysOffsetInPast = profile.Settings.DaysOffsetInPast;
            profileModel.DaysOffsetInFuture = profile.Settings.DaysOffsetInFuture;
         }

         return profileModel;
      }

      /// <summary>
      /// Always creates a Settings object, so a profile read with null Settings comes back with
      /// explicit default values after a round trip.
      /// </summary>
      public PersonalAppointmentsWebCalendarProfile ToProfile()
      {
         var profile = new PersonalAppointmentsWebCalendarProfile
         {
            Id = Id,
            Name = Name,
            Description = Description,
            WebCalendarProfileDataProviderId = WebCalendarProfileDataProviderId,
            Settings = new PersonalAppointmentsWebCalendarSettings
            {
               IncludeCastAppointments = IncludeCastAppointments,
               IncludeDutyRosterAppointments = IncludeDutyRosterAppointments,
               IncludeAbsenceAppointments = IncludeAbsenceAppointments,
               IncludeTravelAppointments = IncludeTravelAppointments,
               DaysOffsetInPast = DaysOffsetInPast,
               DaysOffsetInFuture = DaysOffsetInFuture,
            }
         };
         return profile;
      }

      public Guid Id { get; set; }

      /// <summary>
      /// Name is required for model validation; Description has no such check.
      /// </summary>
      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.PersonalAppointmentsWebCalendarProfileModel_Name))]
      [Required]
      public string Name { get; set; }

      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.PersonalAppointmentsWebCalendarProfileModel_Description))]
      public string Description { get; set; }

      /// <summary>
      /// The provider id is copied in both directions but has no Display attribute or validation.
      /// </summary>
      public string WebCalendarProfileDataProviderId { get; set; }

      /// <summary>
      /// DefaultValue attributes do not assign values themselves; the constructor sets the matching
      /// defaults.
      /// </summary>
      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.PersonalAppointmentsWebCalendarProfileModel_IncludeCastAppointments))]
      [DefaultValue(true)]
      public bool IncludeCastAppointments { get; set; }

      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.PersonalAppointmentsWebCalendarProfileModel_IncludeTravelAppointments))]
      [DefaultValue(true)]
      public bool IncludeTravelAppointments { get; set; }

      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.PersonalAppointmentsWebCalendarProfileModel_IncludeDutyRosterAppointments))]
      [DefaultValue(true)]
      public bool IncludeDutyRosterAppointments { get; set; }

      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.PersonalAppointmentsWebCalendarProfileModel_IncludeAbsenceAppointments))]
      [DefaultValue(true)]
      public bool IncludeAbsenceAppointments { get; set; }

      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.PersonalAppointmentsWebCalendarProfileModel_DaysOffsetInPast))]
      [DefaultValue(DaysOffsetInPastDefault)]
      public int DaysOffsetInPast { get; set; }

      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.PersonalAppointmentsWebCalendarProfileModel_DaysOffsetInFuture))]
      [DefaultValue(DaysOffsetInFutureDefault)]
      public int DaysOffsetInFuture { get; set; }
   }
}
