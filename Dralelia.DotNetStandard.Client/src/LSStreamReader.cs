/*
 * A StreamReader with an overridable Close that disposes the reader.
 */
using System.IO;
using System.Text;

namespace Dralelia.DotNetStandard.Client
{
    public class LSStreamReader : StreamReader
    {      

        public LSStreamReader(Stream baseStream, Encoding encoding)
            : base(baseStream, encoding)
        {      
        }

        /// <summary>
        /// This hides StreamReader.Close rather than overriding it, so a call through a
        /// StreamReader-typed reference skips this method.
        /// </summary>
        public virtual new void Close()
        {
            base.Dispose();
        }

    }
}
