using System.Collections.Generic;

namespace QuareTix.GeoTSol.Deklarationen
{
    /// <summary>
    /// Ein Modellteil, der seine Werte prüft und jede Beanstandung als Meldung an die Liste anhängt.
    /// </summary>
    public interface IModelCheckable
    {
        void Check(List<StatusMessage> messages);
    }
}
