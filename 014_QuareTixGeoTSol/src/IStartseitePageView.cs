/*
 * Contract for the start page, which adds nothing to IAbstractPageView beyond the presenter link.
 */
namespace QuareTix.GeoTSol {
    public interface IStartseitePageView : IAbstractPageView {
        void SetPresenter( StartseitePagePresenter presenter );
    }
}
