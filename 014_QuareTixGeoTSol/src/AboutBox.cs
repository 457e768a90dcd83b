/*
 * Opens the about dialog modally, wiring a presenter to a fresh view and disposing the view once
 * closed.
 */
namespace QuareTix.GeoTSol;

public static class AboutBox
{
    public static void Show(AboutBoxSeite seite, bool pageChangeAllowed = true, bool fullInit = true)
    {
        var view = new AboutBoxView();
        new AboutBoxPresenter(view, seite, pageChangeAllowed, fullInit);
        view.ShowDialog();
        view.Dispose();
    }
}
