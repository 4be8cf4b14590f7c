/*
 * Defines the WCF contract for reading master data lookups. Every operation returns an array of
 * data contracts, and most take no arguments. Only the two per-person shift-type queries are
 * narrowed, by a Period and a person id.
 */
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WCF.MasterDataService.Contracts.DataContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.MasterDataService.Contracts.ServiceContracts
{
	[ServiceContract]
	public interface IMasterDataService
	{
		[OperationContract]
		Department[] GetDepartments();

		[OperationContract]
		OwnerGroup[] GetOwnerGroups();

		[OperationContract]
		ContactCategory[] GetContactCategories();

		[OperationContract]
		PersonTraitType[] GetPersonTraitTypes();

		[OperationContract]
		CommunicationType[] GetCommunicationTypes();

		[OperationContract]
		ProductionFieldType[] GetProductionFieldTypes();

		[OperationContract]
		ShiftType[] GetShiftTypes();

		[OperationContract]
		BodyMeasureCategory[] GetBodyMeasureCategories();

		[OperationContract]
		BodyMeasure[] GetBodyMeasures();

		/// <summary>
		/// WCF matches parameters by name in the message, so renaming period or personId breaks
		/// callers even though the code still compiles.
		/// </summary>
		[OperationContract]
		ShiftType[] GetShiftTypesByPerson(Period period, int personId);

		[OperationContract]
		ShiftType[] GetAbsentAndAccountShiftTypesByPerson(Period period, int personId);

		[OperationContract]
		Season[] GetSeasons();

		[OperationContract]
		Season[] GetAllSeasons();

		[OperationContract]
		RoleJobStepCategory[] GetRoleJobStepCategories();

		[OperationContract]
		PersonAttachmentCategory[] GetPersonAttachmentCategories();
	}
}
