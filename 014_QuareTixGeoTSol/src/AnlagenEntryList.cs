using QuareTix.GeoTSol.Models;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Mit diesem Objekt wird die Liste der Anlagen verwaltet, die im Dialog zp Auswahl der Anlage
    /// angezeigt werden.
    /// </summary>
    public class AnlagenEntryList
    {
        /// <summary>
        /// Keyed by the system itself, so adding the same WpAnlageInfo twice throws
        /// ArgumentException.
        /// </summary>
        private readonly Dictionary<WpAnlageInfo, AnlagenEntry> _entries;

        private AnlagenEntry _selectedEntry;

        /// <summary>
        /// Wird ausgelöst, wen sich die Selektion geändert hat
        /// </summary>
        public AnlagenEntryEventHandler SelectionChanged;

        /// <summary>
        /// Wird ausgelöst, wen per Doppelklick eine Anlagenauswahl durchgeführt wurde
        /// </summary>
        public AnlagenEntryEventHandler DoubleClicked;

        /// <summary>
        /// Aktuell ausgwählte Anlage. Wenn <c>null</c>, dann wurde noch keiner Anlage ausgewählt
        /// </summary>
        public AnlagenEntry SelectedEntry { get => _selectedEntry; private set => _selectedEntry = value; }

        /// <summary>
        /// Gibt das <see cref="AnlagenEntry"/> einer Anlage zurück
        /// </summary>
        /// <param name="anlage">Anlage</param>
        /// <returns>Instanz von <see cref="AnlagenEntry"/></returns>
        public AnlagenEntry this[WpAnlageInfo anlage] => _entries[anlage];

        /// <summary>
        /// CTor
        /// </summary>
        public AnlagenEntryList()
        {
            // No entry is selected until a click or SetSelectedEntry.
            _entries = new Dictionary<WpAnlageInfo, AnlagenEntry>();
            this.SelectedEntry = null;
        }

        /// <summary>
        /// Löscht alle Anlageneinträge
        /// </summary>
        public void Clear()
        {
            // SelectedEntry is not reset here and can still point to an entry removed from the
            // list.
            _entries.Clear();
        }

        /// <summary>
        /// Gibt die Anzahl der Anlagen zurück
        /// </summary>
        public int Count => _entries.Values.Count();

        /// <summary>
        /// Gibt den Anlageneintrag einer Anlage zurück
        /// </summary>
        /// <param name="anlage">Anlage</param>
        /// <returns>Instanz von <see cref="AnlagenEntry"/></returns>
        public AnlagenEntry GetEntry(WpAnlageInfo anlage) => _entries[anlage];

        /// <summary>
        /// Fügt ein neue Anlage hinzu
        /// </summary>
        /// <param name="anlage">Anlage</param>
        /// <param name="quelle">Aktuell in der Dialogmaske ausgewählte Wärmequelle</param>
        public void Add(WpAnlageInfo anlage, WaermequellenTyp quelle)
        {
            // The entry forwards clicks and double clicks to this list, which keeps at most one
            // entry selected.
            var entry = new AnlagenEntry(anlage, quelle);
            _entries.Add(anlage, entry);
            entry.Clicked += OnSelect;
            entry.DoubleClicked += OnDoubleClick;
        }

        /// <summary>
        /// Wird ein einem neuem Anlage per Selektion (Mausklick oder Tastatur) ausgewählt
        /// </summary>
        /// <param name="entry">Markierte Anlage</param>
        private void OnSelect(AnlagenEntry entry)
        {
            // Deselects the previous entry first, so only one entry shows as selected at a time.
            if (SelectedEntry != null)
                SelectedEntry.Selected = false;

            SelectedEntry = entry;
            entry.Selected = true;

            // SelectionChanged fires on every click, even when the same entry is clicked again.
            if (SelectionChanged != null)
                SelectionChanged(entry);
        }

        /// <summary>
        /// Wird ein einem neuem Anlage per Doppelklick ausgewählt
        /// </summary>
        /// <param name="entry">Markierte Anlage</param>
        private void OnDoubleClick(AnlagenEntry entry)
        {
            if(DoubleClicked != null )
                DoubleClicked(entry);
        }

        /// <summary>
        /// Setzt Anlage mit der ID <paramref name="systemID"/> als aktuell markierte Anlage
        /// </summary>
        /// <param name="systemID">ID der Anlage</param>
        public void SetSelectedEntry(string systemID)
        {
            // The previous selection is kept only to decide below whether SelectionChanged must
            // fire.
            var lastSelectedEntry = SelectedEntry;
            SelectedEntry = null;
            foreach (var entry in _entries.Values)
            {
                // Every entry's flag is rewritten, so matching IDs decide the selection. If
                // several entries share the ID, the last one becomes SelectedEntry.
                entry.Selected = entry.Anlage.ID.Equals(systemID);
                if(entry.Selected)
                    SelectedEntry = entry;
            }

            // An unknown or empty ID falls back to the first entry in dictionary order, so a
            // non-empty list always ends with a selection.
            if (SelectedEntry == null && Count > 0)
            {
                SelectedEntry = _entries.Values.ToList()[0];
                SelectedEntry.Selected = true;
            }

            // Nothing was and nothing is selected, which happens only for an empty list, so no
            // event fires.
            if (lastSelectedEntry == null && SelectedEntry == null) 
                return;

            if (lastSelectedEntry == null && SelectedEntry != null)
            {
                if (SelectionChanged != null)
                    SelectionChanged(SelectedEntry);
            }
            else if (lastSelectedEntry != null && SelectedEntry == null)
            {
                // This branch runs only for an empty list, and the handler then receives null.
                if (SelectionChanged != null)
                    SelectionChanged(SelectedEntry);
            }
            else
            {
                // Only an actual change of ID fires SelectionChanged, so setting the same system
                // again is silent.
                if (!lastSelectedEntry.Anlage.ID.Equals(SelectedEntry.Anlage.ID) && SelectionChanged != null)
                    SelectionChanged(SelectedEntry);
            }
        }
    }
}
