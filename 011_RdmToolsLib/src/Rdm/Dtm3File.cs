/*
 * An RdmFile with 3601 rows whose width is derived from the file length.
 */
using System.IO;

namespace RdmTools.Lib.Rdm
{
  public class Dtm3File : RdmFile
  {
    /// <summary>
    /// A file of 3601×3601×2 bytes gives a width of 3601.
    /// </summary>
    public Dtm3File(string filename) 
      : base(filename,(int)(new FileInfo(filename).Length / 3601 / 2), 3601, 1)
    {}
    
  }
}
