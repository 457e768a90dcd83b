/*
 * Keeps the status-bar messages in one list and redraws the view from that list after every
 * change. Clear(source) removes only the messages of one source. Page navigation is passed on to
 * the main presenter when one was given.
 */
using System.Collections.Generic;
using System.Linq;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol {
	public class StatusBarPresenter {
		#region Private members
		private readonly StatusBarView _view;
		private readonly List<StatusMessage> _statusMessages;
		private readonly MainPresenter _mainPresenter;
		#endregion

		#region Constructor
		public StatusBarPresenter(StatusBarView view, MainPresenter mainPresenter = null) {
			_statusMessages = new List<StatusMessage>();
			_view = view;
			_view.SetPresenter(this);
			_mainPresenter = mainPresenter;
		}
		#endregion

		#region Public methods

		/// <summary>
		/// True when at least one message comes from the validator with category Error.
		/// </summary>
		public bool ValidationErrorsExist() {
			return _statusMessages.Where(msg => msg.Source == MessageSource.Validator && msg.Category == MessageCategory.Error).Count() >
						 0;
		}

		public void AddRange(IEnumerable<StatusMessage> liste) {
			_statusMessages.AddRange(liste);
			_view.ShowMessages(_statusMessages);
		}

		public void Clear() {
			_statusMessages.Clear();
			_view.Clear();
		}

		public void Clear(MessageSource source) {
			_statusMessages.RemoveAll(x => x.Source == source);
			_view.Clear();
			_view.ShowMessages(_statusMessages);
		}


		public void Retranslate() {
			_view.Retranslate();
		}

		/// <summary>
		/// Does nothing when the presenter was built without a MainPresenter.
		/// </summary>
		public void GoToPage(int pageId) {
			if( _mainPresenter == null ) {
				return;
			}
			_mainPresenter.GoToPage(pageId);
		}

		#endregion
	}
}
