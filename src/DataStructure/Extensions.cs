/*
 * Adds fixed-width string helpers to BinaryWriter and BinaryReader. Write pads a string or cuts it
 * to a set width and fills the rest with zero bytes, and ReadString reads that many bytes and ends
 * the text at the first zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FentaTra.DataStructure
{
    public static class Extensions
    {
        public static void Write(this BinaryWriter writer, string datum, int width)
        {
            if (datum == null)
            {
                // Odd case, but lets write all nulls...
                writer.Write(new byte[width]);
                return;
            }

            // Width counts characters here, and the writer's encoding decides how many bytes each
            // character takes.
            char[] units = datum.ToCharArray();
            if (units.Length > width)
            {
                // Too long! Cut it off!
                writer.Write(units, 0, width);
                return;
            }

            writer.Write(units);
            // Make sure the width is ok...
            writer.Write(new byte[width - units.Length]);
        }

        public static string ReadString(this BinaryReader reader, int width)
        {
            var buffer = reader.ReadBytes(width);

            // For example, width 8 holding 'a','b','c',0,0,0,0,0 gives index 3 and the string
            // "abc". With no zero byte, the whole buffer is decoded.
            var firstNullIndex = Array.FindIndex(buffer, 0, x => x == 0);

            return firstNullIndex < 0
                ? Encoding.Default.GetString(buffer)
                : Encoding.Default.GetString(buffer, 0, firstNullIndex);
        }

        static bool TryFastCount<TSource>(IEnumerable<TSource> source, out int count)
        {
            // Collections report their size directly, so the count comes without enumerating.
            // Other sequences return false with a count of 0.
            var c = source as ICollection<TSource>;
            if (c != null)
            {
                count = c.Count;
                return true;
            }

            var d = source as ICollection;
            if (d != null)
            {
                count = d.Count;
                return true;
            }

            count = 0;
            return false;
        }
    }
}
