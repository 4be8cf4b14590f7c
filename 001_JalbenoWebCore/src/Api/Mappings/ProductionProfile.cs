/*
 * Registers AutoMapper maps for productions: an API filter becomes the service's
 * GetProductionsRequest, and a service Production becomes the API Production, all by matching
 * property names.
 */
namespace Jalbeno.WebCore.Api.Mappings
{
    using AutoMapper;

    using Jalbeno.WebCore.Api.Data;

    using Jalbeno.WCF.ProductionService.Contracts;
    using Jalbeno.WCF.ProductionService.Contracts.DataContracts;
    
    public class ProductionProfile : Profile
    {
        public ProductionProfile()
        {
            CreateMap<
                Jalbeno.WebCore.Api.Data.ProductionFilter,
                Jalbeno.WCF.ProductionService.Contracts.DataContracts.GetProductionsRequest>();

            // Both classes are named Production, so the full namespaces set the direction from
            // service to API.
            CreateMap<
                Jalbeno.WCF.ProductionService.Contracts.DataContracts.Production,
                Jalbeno.WebCore.Api.Data.Production>();
        }
    }
}
