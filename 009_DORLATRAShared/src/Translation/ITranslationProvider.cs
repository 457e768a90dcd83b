/*
 * Looks up a display value by key and lists the cultures available for translation.
 */
using System.Collections.Generic;
using System.Globalization;

namespace DORLATRA.Shared.Translation
{
    public interface ITranslationProvider
    {        
        object Translate(string key);
        IEnumerable<CultureInfo> Languages { get;  }        
    }
}
