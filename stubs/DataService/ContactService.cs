// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using System.Globalization;
using Jalbeno.WCF.ContactService.Contracts;
using Jalbeno.WCF.ContactService.Contracts.DataContracts;
using Jalbeno.WCF.ContactService.Contracts.ServiceContracts;
using Jalbeno.WCF.MasterDataService.Contracts;

namespace Jalbeno.DataService;

public class ContactService : IContactService
{
    // Every filter that is set narrows the result; contracts, traits and the profile picture come as the Include flags ask.
    public SearchContactsResult SearchContacts(SearchContactsRequest request)
    {
        _ = CallContext.CurrentUser;
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            var persons = store.Persons.Where(p =>
                    (request.PersonId == null || p.PersonId == request.PersonId)
                    && (string.IsNullOrEmpty(request.PersonalNumber) || p.PersonnelNumber == request.PersonalNumber)
                    && (string.IsNullOrEmpty(request.AnyName) || new[] { p.FirstName, p.LastName, p.SearchName, p.CivilFirstName, p.CivilLastName }.Any(n => Contains(n, request.AnyName)))
                    && (string.IsNullOrEmpty(request.FirstName) || Contains(p.FirstName, request.FirstName))
                    && (string.IsNullOrEmpty(request.LastName) || Contains(p.LastName, request.LastName))
                    && (string.IsNullOrEmpty(request.SearchName) || Contains(p.SearchName, request.SearchName) || Contains($"{p.FirstName} {p.LastName}", request.SearchName))
                    && (request.PersonOwnerId == null || p.OwnerId == request.PersonOwnerId)
                    && (request.ContactCategoryId == null || p.ContactCategories.Any(c => c.ContactCategoryId == request.ContactCategoryId))
                    && (!HasContractFilter(request) || p.Contracts.Any(c => MatchesContract(c, request)))
                    && (request.TraitFilter ?? []).All(f => p.Traits.Any(t => MatchesTrait(t, f))))
                .OrderBy(p => p.LastName).ThenBy(p => p.FirstName)
                .Select(p => ToResult(store, p, request))
                .ToArray();
            return new SearchContactsResult { Success = true, SearchResults = persons };
        }
    }

    private static PersonSearchResult ToResult(DataStore store, PersonSearchResult person, SearchContactsRequest request)
    {
        var result = SeedLoader.Clone(person);
        result.Contracts = !request.IncludeContractData
            ? []
            : result.Contracts.Where(c => !request.ApplyContractFilterToData || MatchesContract(c, request)).ToArray();
        // The names of owner groups, departments and contact categories come from the lookups.
        result.OwnerName = OwnerGroupName(store, person.OwnerId);
        result.ContactCategories = SeedLoader.Clone(store.Lookups.ContactCategories.Where(c => person.ContactCategories.Any(p => p.ContactCategoryId == c.ContactCategoryId)).ToArray());
        foreach (var contract in result.Contracts)
        {
            contract.DepartmentName = store.DepartmentName(contract.DepartmentId);
            contract.OwnerGroupName = OwnerGroupName(store, contract.OwnerGroupId);
        }
        result.Traits = !request.IncludeTraitData
            ? []
            : result.Traits.Where(t => !request.ApplyTraitFilterToData || (request.TraitFilter ?? []).Any(f => MatchesTrait(t, f))).ToArray();
        var picture = request.IncludeProfilePictureData ? PersonAttachmentService.ProfilePicture(store, person.PersonId) : null;
        result.ProfilePictureId = picture?.Attachment.PersonAttachmentId;
        result.ProfilePictureExtension = picture == null ? null : Path.GetExtension(picture.Attachment.OriginalFileName);
        result.ProfilePictureSize = picture == null ? 0 : SeedLoader.FileSize(picture.File);
        return result;
    }

    private static string OwnerGroupName(DataStore store, int ownerGroupId) => store.Lookups.OwnerGroups.FirstOrDefault(o => o.Id == ownerGroupId)?.Name;

    private static bool HasContractFilter(SearchContactsRequest request)
    {
        return request.DepartmentId != null || request.ContractStart != null || request.ContractEnd != null || request.ContractOwnerId != null;
    }

    // A contract matches when it belongs to the department and owner group asked for and overlaps the asked period.
    private static bool MatchesContract(PersonContractSearchResult contract, SearchContactsRequest request)
    {
        return (request.DepartmentId == null || contract.DepartmentId == request.DepartmentId)
            && (request.ContractOwnerId == null || contract.OwnerGroupId == request.ContractOwnerId)
            && DataStore.Covers(contract, request.ContractStart ?? DateTime.MinValue, request.ContractEnd ?? DateTime.MaxValue);
    }

    // Numbers compare as numbers, other values as text ignoring case.
    private static bool MatchesTrait(PersonTraitSearchResult trait, PersonTraitFilterCriteria filter)
    {
        if (trait.TraitTypeId != filter.TraitTypeId)
        {
            return false;
        }
        var value = trait.Value ?? "";
        var wanted = filter.Value ?? "";
        if (filter.ConditionOperator == PersonTraitFilterConditionOperator.Contains)
        {
            return Contains(value, wanted);
        }
        var comparison = decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out var number)
                         && decimal.TryParse(wanted, NumberStyles.Number, CultureInfo.InvariantCulture, out var wantedNumber)
            ? number.CompareTo(wantedNumber)
            : string.Compare(value, wanted, StringComparison.CurrentCultureIgnoreCase);
        return filter.ConditionOperator switch
        {
            PersonTraitFilterConditionOperator.Equal => comparison == 0,
            PersonTraitFilterConditionOperator.NotEqual => comparison != 0,
            PersonTraitFilterConditionOperator.LessThan => comparison < 0,
            PersonTraitFilterConditionOperator.LessThanOrEqual => comparison <= 0,
            PersonTraitFilterConditionOperator.GreaterThan => comparison > 0,
            PersonTraitFilterConditionOperator.GreaterThanOrEqual => comparison >= 0,
            _ => false
        };
    }

    private static bool Contains(string text, string part) => text != null && text.Contains(part.Trim(), StringComparison.CurrentCultureIgnoreCase);
}
