using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts
{
    /// <summary>Cells and formula results are keyed by items of the lists; WorkAreaNeeds by (activity id, work area id).</summary>
    [DataContract]
    public class DepartmentScheduleData
    {
        [DataMember]
        public List<ContractData> Contracts { get; set; }

        [DataMember]
        public List<DayColumnSet> DayColumns { get; set; }

        [DataMember]
        public Dictionary<Tuple<ActivityOrPeriodColumn, ContractData>, CellData> ScheduledData { get; set; }

        [DataMember]
        public List<Formula> Formulas { get; set; }

        [DataMember]
        public Dictionary<Tuple<ContractData, Formula>, FormulaResult> FormulaResults { get; set; }

        [DataMember]
        public Dictionary<Tuple<int, int>, int> WorkAreaNeeds { get; set; }
    }
}
