/*
 * Binds the orchestra id and the date range picked on the orchestra page, with labels drawn from
 * Resources.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Jalbeno.WebCore.Properties;

namespace Jalbeno.WebCore.Models.Orchestra
{
   /// <summary>
   /// Orchestra and period chosen on the orchestra page.
   /// </summary>
   public class OrchestraDispoParameter
   {
      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.OrchestraDispoParameter_OrchestraId))]
      public int OrchestraId { get; set; }

      /// <summary>
      /// DataType.Date makes editors show a date-only field, but the property still holds a full
      /// DateTime.
      /// </summary>
      [DataType(DataType.Date)]
      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.OrchestraDispoParameter_Start))]
      public DateTime Start { get; set; }

      [DataType(DataType.Date)]
      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.OrchestraDispoParameter_End))]
      public DateTime End { get; set; }
   }
}
