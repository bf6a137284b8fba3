/*
 * Holds one uploaded file's bytes, media type and name, together with a metadata object parsed
 * from JSON, and writes the bytes to a folder. The constructor parses the JSON into Value. Save
 * creates the folder if needed, replaces any file with the same name, then copies FileName onto
 * Value.
 */
using System;
using System.IO;
using System.Reflection;
using System.Web;
using Newtonsoft.Json;

namespace Solnoro.WebApp.Areas.Solnoro.Models
{
	public class FileUpload<T>
	{
		#region Fields

		readonly string _rawValue;

		#endregion
		#region Properties

		public T Value { get; set; }
		public string FileName { get; set; }
		public string MediaType { get; set; }
		public byte[] Buffer { get; set; }

		#endregion

		public FileUpload(byte[] buffer, string mediaType, string fileName, string value)
		{
			Buffer = buffer;

			MediaType = mediaType;
			// Quotes are removed and any directory part is dropped, so "docs/a.pdf" in quotes
			// becomes a.pdf; a null fileName throws here.
			FileName = Path.GetFileName(fileName.Replace("\"", ""));
			_rawValue = value;
			// Parsing happens during construction, so malformed JSON makes the constructor throw.
			Value = JsonConvert.DeserializeObject<T>(_rawValue);
		}

		public void Save(string path)
		{
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			var fileName = Path.GetFileName(FileName);
			// A blank name, ".", or ".." is refused, so the combined path cannot name the folder
			// itself or its parent.
			if (string.IsNullOrWhiteSpace(fileName) || fileName == "." || fileName == "..")
			{
				throw new InvalidOperationException("Invalid file name.");
			}

			var filePath = Path.Combine(path, fileName);

			if (File.Exists(filePath))
			{
				File.Delete(filePath);
			}

			File.WriteAllBytes(filePath, Buffer);

			// Value's runtime type must expose a writable FileName property; if it does not, pi is
			// null and the next line throws after the file is already written.
			var pi = Value.GetType().GetProperty("FileName");
			pi.SetValue(Value, FileName, null);
		}
	}
}
