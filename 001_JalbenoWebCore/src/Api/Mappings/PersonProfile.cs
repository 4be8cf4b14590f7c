/*
 * Registers AutoMapper maps between the API's person types and the contact service's contracts.
 * Filters go outward as search requests, and search results come back as API models. Flat result
 * fields, such as owner id and name or profile picture id, extension and size, are folded into
 * nested objects here.
 */
namespace Jalbeno.WebCore.Api.Mappings
{
    using AutoMapper;
    
    using Jalbeno.WebCore.Api.Data;
    
    using Jalbeno.WCF.ContactService.Contracts;
    using Jalbeno.WCF.ContactService.Contracts.DataContracts;
    
    public class PersonProfile : Profile
    {
        public PersonProfile()
        {
            // Members are matched by name, and any request member with no same-named filter
            // property keeps its default value.
            CreateMap<
                Jalbeno.WebCore.Api.Data.PersonFilter,
                Jalbeno.WCF.ContactService.Contracts.DataContracts.SearchContactsRequest>();
            
            // Both types are named PersonTraitFilterCriteria, so the full namespaces set the
            // direction: from API criteria to service criteria.
            CreateMap<
                Jalbeno.WebCore.Api.Data.PersonTraitFilterCriteria,
                Jalbeno.WCF.ContactService.Contracts.DataContracts.PersonTraitFilterCriteria>();
            
            // Only the first contact category is kept: with two categories, the first one's id,
            // name and short name are copied, and an empty array gives null. ProfilePicture is
            // null when ProfilePictureId has no value. Otherwise it is built from the id,
            // extension and size. Owner is always a new OwnerGroup made from OwnerId and
            // OwnerName.
            CreateMap<
                PersonSearchResult,
                Jalbeno.WebCore.Api.Data.Person>()
                .ForMember(p => p.PersonId, o => o.MapFrom(p => p.PersonId))
                .ForMember(
                    p => p.Owner,
                    o => o.MapFrom(p => new OwnerGroup {
                        Id = p.OwnerId,
                        Name = p.OwnerName
                    })
                )
                .ForMember(
                    p => p.ContactCategory,
                    o => o.MapFrom(p => p.ContactCategories.Length > 0 ?
                        new Jalbeno.WebCore.Api.Data.ContactCategory
                        {
                            Id = p.ContactCategories[0].ContactCategoryId,
                            Name = p.ContactCategories[0].Name,
                            ShortName = p.ContactCategories[0].ShortName
                        } : null
                    )
                )
                .ForMember(
                    p => p.ProfilePicture,
                    o => o.MapFrom(p => p.ProfilePictureId.HasValue ?
                        new FileAttachment
                        {
                            Id = p.ProfilePictureId.Value,
                            FileExtension = p.ProfilePictureExtension,
                            FileLength = p.ProfilePictureSize

                        } : null
                    )
                );
            
            // Id comes from ContractId, and Department and Owner are built from their flat id and
            // name pairs; other members map by matching names.
            CreateMap<
                PersonContractSearchResult,
                Jalbeno.WebCore.Api.Data.PersonContract>()
                .ForMember(p => p.Id, o => o.MapFrom(p => p.ContractId))
                .ForMember(
                    p => p.Department,
                    o => o.MapFrom(p => new Department
                    {
                        Id = p.DepartmentId,
                        Name = p.DepartmentName
                    })
                )
                .ForMember(
                    p => p.Owner,
                    o => o.MapFrom(p => new OwnerGroup
                    {
                        Id = p.OwnerGroupId,
                        Name = p.OwnerGroupName
                    })
                );

            // Only Id needs an explicit source, TraitId; the other members map by matching names.
            CreateMap<
                PersonTraitSearchResult,
                Jalbeno.WebCore.Api.Data.PersonTrait>()
                .ForMember(p => p.Id, o => o.MapFrom(p => p.TraitId));
        }
    }
}
