/*
 * Base for the presenters of the application's pages. It keeps a page's fixed position, its view,
 * its enabled and active flags, its caption and button images, and references to the main
 * presenter and the current project. A page is built with its position and view, then gets the
 * main presenter and project through SetMainPresenter and SetProject, and subclasses reach the
 * model through _model. The virtual hooks here do nothing, so a subclass overrides only those it
 * needs.
 */
#region Using Directives

using System.Drawing;

#endregion

namespace QuareTix.GeoTSol
{
    public abstract class AbstractPagePresenter
    {
        #region  Member variables

        protected MainPresenter _mainPresenter;
        private string _captionValue;
        private Bitmap _buttonBitmapValue;
        private readonly bool _maintenanceMode;
        protected Project _project;
        private readonly int _position;
        private bool _isEnabled;
        private bool _isActive;
        private string _tooltipForButton;
        private Bitmap _hoverButtonBitmap;
        private Bitmap _pressedButtonBitmap;
        private IAbstractPageView _view;

        #endregion

        #region  Constructor

        /// <summary>
        /// Every page starts disabled and inactive; the view is stored once here and can't be
        /// replaced later, since its setter is private.
        /// </summary>
        protected AbstractPagePresenter(int position, IAbstractPageView view)
        {
            _position = position;
            View = view;
            IsActive = false;
            IsEnabled = false;
        }


        public abstract bool NeedsSimulation { get; }

        #endregion

        #region  Public methods

        public int Position
        {
            get { return _position; }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public bool IsActive
        {
            // The getter is protected, so outside code can switch a page active or inactive, but
            // only the page itself reads the flag, as GetCurrentButtonBitmap does.
            protected get { return _isActive; }
            set { _isActive = value; }
        }

        public string TooltipForButton
        {
            get { return _tooltipForButton; }
            protected set { _tooltipForButton = value; }
        }

        public Bitmap HoverButtonBitmap
        {
            get { return _hoverButtonBitmap; }
            protected set { _hoverButtonBitmap = value; }
        }

        public Bitmap PressedButtonBitmap
        {
            get { return _pressedButtonBitmap; }
            protected set { _pressedButtonBitmap = value; }
        }

        public virtual void UpdateView()
        {
        }

        public virtual void ReadFromView()
        {
        }

        public virtual void Activate()
        {
        }

        public virtual void Deactivate()
        {
        }

        public IAbstractPageView View
        {
            get { return _view; }
            private set { _view = value; }
        }

        #endregion

        protected string _caption
        {
            get { return _captionValue; }
            set { _captionValue = value; }
        }

        protected Bitmap _buttonBitmap
        {
            get { return _buttonBitmapValue; }
            set { _buttonBitmapValue = value; }
        }

        public void SetMainPresenter(MainPresenter mainPresenter)
        {
            _mainPresenter = mainPresenter;
        }

        public virtual void SetProject(Project project)
        {
            _project = project;
        }

        /// <summary>
        /// Reads through _project on every access, so it throws a NullReferenceException until
        /// SetProject has stored a project, and it follows a later SetProject to the new project's
        /// model.
        /// </summary>
        protected QuareTix.GeoTSol.Models.Model _model
        {
            get { return _project.Model; }
        }

        protected bool _isMaintenanceMode
        {
            get { return _maintenanceMode; }
        }

        protected virtual void SetProjectInternal()
        {
        }

        public abstract string HelpTopicId { get; }

        /// <summary>
        /// Suffix of the help topic keys that some pages build from their view's type name.
        /// </summary>
        protected const string KeyWord = "Seite";

        public virtual void SimulationResultsChanged()
        {
        }

        /// <summary>
        /// Returns the pressed image while the page is active and the normal button image
        /// otherwise; either is null if the subclass never set it.
        /// </summary>
        public Bitmap GetCurrentButtonBitmap()
        {
            if (IsActive)
                return PressedButtonBitmap;
            return _buttonBitmap;
        }

        /// <summary>
        /// Copies only the caption into the view; a null view passed to the constructor makes this
        /// throw.
        /// </summary>
        public void SetViewCaptionAndLogo()
        {
            View.Caption = _caption;
        }

        public virtual void OptionsChanged()
        {
        }

    }
}
