/*
 * Bundles an orchestra's id and name, a list of instruments each with a checked flag, and a switch
 * for production contract filtering.
 */
namespace Jalbeno.WebCore.Controllers
{
    public class OrchestraFilterModel
    {
        public OrchestraDTO Orchestra { get; set; }

        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        public CheckedInstrumentDTO[] Instruments { get; set; }

        public bool ProductionContractFilterEnabled { get; set; }

        public class OrchestraDTO
        {
            public int Id { get; set; }

            public string Name { get; set; }
        }

        public class CheckedInstrumentDTO
        {
            public string Name { get; set; }
            public int Id { get; set; }

            /// <summary>
            /// False unless set.
            /// </summary>
            public bool IsChecked { get; set; }
        }
    }
}
