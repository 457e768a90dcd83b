/*
 * Each TranslationData registers with the shared LanguageChangedEventManager when it is created.
 * When TranslationManager raises LanguageChanged, the manager passes it to ReceiveWeakEvent, which
 * raises PropertyChanged for Value, so bindings read Value again. The manager hooks the
 * TranslationManager event through StartListening and unhooks it through StopListening, both
 * called by the WeakEventManager base class.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace DORLATRA.Shared.Translation
{
    /// <summary>
    /// Binding source of one translated text: Value follows the current language. The manager
    /// holds it only weakly, so texts of closed windows are collected.
    /// </summary>
    public class TranslationData : IWeakEventListener, INotifyPropertyChanged
    {
        private readonly string _key;

        public TranslationData(string key)
        {
            _key = key;
            LanguageChangedEventManager.AddListener(TranslationManager.Instance, this);
        }

        public object Value => TranslationManager.Instance.Translate(_key);

        public event PropertyChangedEventHandler PropertyChanged;

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Returning false tells WPF that events from other managers were not handled here.
            if (managerType != typeof(LanguageChangedEventManager))
                return false;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            return true;
        }
    }

    public class LanguageChangedEventManager : WeakEventManager
    {
        public static void AddListener(TranslationManager source, IWeakEventListener listener)
        {
            CurrentManager.ProtectedAddListener(source, listener);
        }

        /// <summary>
        /// Created on the first use and stored with SetCurrentManager, so later calls get the same
        /// instance.
        /// </summary>
        private static LanguageChangedEventManager CurrentManager
        {
            get
            {
                var manager = (LanguageChangedEventManager) GetCurrentManager(typeof(LanguageChangedEventManager));
                if (manager == null)
                {
                    manager = new LanguageChangedEventManager();
                    SetCurrentManager(typeof(LanguageChangedEventManager), manager);
                }
                return manager;
            }
        }

        /// <summary>
        /// DeliverEvent forwards each LanguageChanged to the listeners that are still alive.
        /// </summary>
        protected override void StartListening(object source)
        {
            ((TranslationManager) source).LanguageChanged += DeliverEvent;
        }

        protected override void StopListening(object source)
        {
            ((TranslationManager) source).LanguageChanged -= DeliverEvent;
        }
    }
}
