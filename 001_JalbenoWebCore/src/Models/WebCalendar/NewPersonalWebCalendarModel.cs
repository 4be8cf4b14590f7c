/*
 * Form model for creating a personal web calendar: a provider id, a required name and an
 * unvalidated description, each labelled from a Resources entry named after its property.
 */
using System.ComponentModel.DataAnnotations;
using Jalbeno.WebCore.Properties;

namespace Jalbeno.WebCore.Models.WebCalendar
{
   public class NewPersonalWebCalendarModel
   {
      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.NewPersonalWebCalendarModel_ProviderId))]
      public string ProviderId { get; set; }

      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.NewPersonalWebCalendarModel_Name))]
      [Required]
      public string Name { get; set; }

      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.NewPersonalWebCalendarModel_Description))]
      public string Description { get; set; }
   }
}
