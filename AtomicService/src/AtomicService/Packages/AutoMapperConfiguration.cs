/*
 * Sets up AutoMapper's static two-way mappings between data models and view models; this must run
 * before any static Mapper.Map call.
 */
using Atomic.Api.Stats;
using AtomicBiz.View_Models;
using AtomicDb.Data_Models;
using AutoMapper;

namespace AtomicService.Packages
{
    public static class AutoMapperConfiguration
    {
        public static void Initialise()
        {
            Mapper.Initialize(cfg =>
            {
                // Applies to every map below: a member named ID is matched as if it were ItemId.
                cfg.ReplaceMemberName("ID", "ItemId");
                // ReverseMap also registers the view-to-data direction.
                cfg.CreateMap<ItemDataModel, TreeItemViewModel>().ReverseMap();
                cfg.CreateMap<StatsDataModel, DailyStatsViewModel>().ReverseMap();
                cfg.CreateMap<ChartDataModel, ChartViewModel>().ReverseMap();
            });
        }
    }
}
