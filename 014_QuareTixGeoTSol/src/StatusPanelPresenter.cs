namespace QuareTix.GeoTSol
{
    /// <summary>
    /// The status panel presenter
    /// </summary>
    public class StatusPanelPresenter
    {
        /// <summary>
        /// Set once in the constructor; every update goes through this view.
        /// </summary>
        private StatusPanelView view;

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusPanelPresenter"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        public StatusPanelPresenter(StatusPanelView view)
        {
            this.view = view;            
        }

        /// <summary>
        /// Updates this view.
        /// </summary>
        /// <param name="project">The project.</param>
        public void Update(Project project)
        {
            // Draws the panel content for the given project.
            this.view.UpdateContent(project);
        }       
    }
}
