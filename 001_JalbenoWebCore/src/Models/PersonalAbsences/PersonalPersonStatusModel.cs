using Jalbeno.Framework.Tools;
using Jalbeno.WCF.PersonStatusService.Contracts.DataContracts;

namespace Jalbeno.WebCore.Models.PersonalAbsences
{
   /// <summary>
   /// Absences page: the period shown and the shift types the user may choose for a new absence.
   /// </summary>
   public class PersonalPersonStatusModel
   {
      public Zeitraum Period { get; set; }

      public ShiftTypeDTO[] ShiftTypes { get; set; }
   }
}
