/*
 * Packs a byte array into a text string and back. Compress writes the original length as a 4-byte
 * integer and then the deflated data into one MemoryStream, and Base64-encodes it behind a
 * technique prefix. Decompress checks that prefix, reads the length first and inflates that many
 * bytes into a new array.
 */
using UnityEngine;
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

public static class CompressionHelper
{
	public static string technique = "ZipStream";

	public static string Compress(byte[] data)
	{
		using (MemoryStream mStream = new MemoryStream())
		{
			switch (technique)
			{
				case "ZipStream":
					BinaryWriter binaryWriter = new BinaryWriter(mStream);
					DeflaterOutputStream deflaterStream = new DeflaterOutputStream(mStream);
					// The length header must go in before any deflated bytes, since Decompress
					// reads it back before inflating.
					binaryWriter.Write(data.Length);
					deflaterStream.Write(data, 0, data.Length);
					deflaterStream.Flush();
					deflaterStream.Close();
					break;
				default:
					break;
			}
			return technique + ":" + Convert.ToBase64String(mStream.GetBuffer());
		}
	}

	public static byte[] Decompress(string data)
	{
		byte[] uncompressedData = null;
		// Any string without the "ZipStream:" prefix yields null.
		if (data.StartsWith("ZipStream:"))
		{
			// Substring(10) skips the ten characters of "ZipStream:".
			MemoryStream mStream = new MemoryStream(Convert.FromBase64String(data.Substring(10)));
			InflaterInputStream inflaterStream = new InflaterInputStream(mStream);
			BinaryReader binaryReader = new BinaryReader(mStream);
			int length = binaryReader.ReadInt32();
			uncompressedData = new byte[length];
			inflaterStream.Read(uncompressedData, 0, length);
			inflaterStream.Close();
			mStream.Close();
		}

		return uncompressedData;
	}
}
