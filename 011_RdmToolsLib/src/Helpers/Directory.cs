/*
 * Checks whether a directory exists, retrying after exponentially growing sleeps. With the
 * defaults it makes up to four checks, and a missing directory costs 1+2+4+8 = 15 seconds before
 * false is returned.
 */
using System;
using System.Threading;

namespace RdmTools.Lib.Helpers
{
	class Directory
	{
    public static bool Exists(string path, int retries = 3, int backoff_in_seconds = 1)
    {
        for (int i = 0; i <= retries; i++)
        {
            if (System.IO.Directory.Exists(path))
                return true;

            // calculate delay for exponential backoff
            int delay = (int) (backoff_in_seconds*Math.Pow(2, i)*1000);
                Thread.Sleep(delay);

        }
        return false;
    }
  }
}
