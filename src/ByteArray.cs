/*
 * Collects bytes written one at a time in an in-memory stream and hands back everything written so
 * far as a new array.
 */
using UnityEngine;
using System.IO;

class ByteArray
{
    MemoryStream stream;
    BinaryWriter writer;

    public ByteArray() {
        stream = new MemoryStream();
        writer = new BinaryWriter(stream);
    }

    public void writeByte(byte value) {
        writer.Write(value);
    }

    public byte[] GetAllBytes() {
        byte[] buffer = new byte[stream.Length];
        // Rewinds first so the read covers every written byte.
        stream.Position = 0;
        stream.Read(buffer, 0, buffer.Length);
        return buffer;
    }
}
