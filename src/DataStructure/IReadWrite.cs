/*
 * Lets a type read its state from, and write it to, a stream.
 */
using System.IO;

namespace FentaTra.DataStructure
{
    public interface IReadWrite
    {
        void Read(Stream input);
        void Write(Stream output);
    }
}
