/*
 * Provides one shared descriptor for free-text notes whose initial value is String.Empty. The
 * System import serves only that String.Empty reference.
 */
using System;

namespace BravoMex.Simulation.Core
{
    public  class NoticeContext:ContextType
    {
        private NoticeContext()
        {
            name = "Notizen";
            unit = "";
            minValue = "";
            maxValue = "";
            initialValue = String.Empty;
        }

        private static readonly NoticeContext instance = new NoticeContext();

        internal static NoticeContext Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
