using System.Collections.Generic;

namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Creates the page presenters with their views in navigation order. MainPresenter indexes the
    /// list by these positions (2 = system selection, 6 = heat source, 8 = storage, 9 = collector,
    /// 10 = photovoltaics ...); slot 6 starts with the borehole page and is swapped by
    /// MainPresenter.SetGroundSourcePage for the heat source of the project.
    /// </summary>
    public static class PageFactory
    {
        public static List<AbstractPagePresenter> CreatePages()
        {
            return new List<AbstractPagePresenter>
            {
                new StartseitePagePresenter(0, new StartseitePageView()),
                new ProjektdatenPagePresenter(1, new ProjektdatenPageView()),
                new AnlagenauswahlPagePresenter(2, new AnlagenauswahlPageView()),
                new HeizungPagePresenter(3, new HeizungPageView()),
                new TrinkWarmwasserPagePresenter(4, new TrinkWarmwasserPageView()),
                new WaermeerzeugerPagePresenter(5, new WaermeerzeugerPageView()),
                new ErdwaermesondePagePresenter(6, new ErdwaermesondePageView()),
                new BetriebsweisePagePresenter(7, new BetriebsweisePageView()),
                new SpeicherPagePresenter(8, new SpeicherPageView()),
                new KollektorPagePresenter(9, new KollektorPageView()),
                new PhotovoltaikPagePresenter(10, new PhotovoltaikPageView()),
                new SimulationsergebnissePagePresenter(11, new SimulationsergebnissePageView()),
                new WirtschaftlichkeitPagePresenter(12, new WirtschaftlichkeitPageView()),
                new GraphViewerPagePresenter(13, new GraphViewerPageView()),
                new ProjektberichtPagePresenter(14, new ProjektberichtPageView())
            };
        }
    }
}
