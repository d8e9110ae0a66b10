/*
 * Reads an OFX file line by line, opening it lazily with an encoding taken from its header.
 * HasMore reads and buffers the next non-empty line, and Next only returns that buffer, so every
 * HasMore call consumes a line. At end of file the reader is disposed and cleared.
 */
using System;
using System.Text;
using System.IO;

namespace VELTEVIA.DataAccess.NativeModule
{
	public class OFXImporterInput : IImporterInput
	{
		private readonly string filename;
		private StreamReader reader;
		private string lineBuffer1;

		public OFXImporterInput(string filename)
		{
			this.filename = filename;
		}

		public bool HasMore()
		{
			if (reader == null)
				reader = OpenFileRespectingEncoding(filename);

			// Empty lines are skipped, and a null from ReadLine ends the loop before Length is
			// read.
			do
			{
				lineBuffer1 = reader.ReadLine();
				if (lineBuffer1 == null)
				{
					reader.Dispose();
					reader = null;
					break;
				}
			} while (lineBuffer1.Length == 0);
			return (lineBuffer1 != null);
		}

		public string Next()
		{
			return lineBuffer1;
		}

		private static StreamReader OpenFileRespectingEncoding(string filename)
		{
			// The header is scanned as ASCII. The reader that is returned opens the file again
			// from the start, so the header lines also reach HasMore.
			var sr = new StreamReader(filename, Encoding.ASCII);
			
			try
			{
				while (!sr.EndOfStream)
				{
					var line = sr.ReadLine();
					if (line.StartsWith("ENCODING:",StringComparison.InvariantCultureIgnoreCase))
					{
						var encodingName = line.Substring("ENCODING:".Length).Trim();
						// Only "usascii" leads on to a search for a CHARSET line. "unicode" and
						// any other value open the file with File.OpenText.
						switch (encodingName.ToLowerInvariant())
						{
							case "usascii":
								while(!sr.EndOfStream)
								{
									line = sr.ReadLine();
									if (line.StartsWith("CHARSET:",StringComparison.InvariantCultureIgnoreCase))
									{
										sr.Dispose();
										sr = null;
										var charsetName = line.Substring("CHARSET:".Length).Trim().ToLowerInvariant();
										Encoding encoding = null;
										int charsetCodepage = 0;
										// The charset is tried as a numeric code page, then with
										// "iso-" in front, then as a plain name, and each failure
										// leaves encoding null. For example, "1252" is tried as
										// code page 1252 and "8859-1" as "iso-8859-1".
										if (int.TryParse(charsetName, out charsetCodepage))
										{
                                            try
                                            {
                                                encoding = Encoding.GetEncoding(charsetCodepage, new EncoderReplacementFallback(), new DecoderReplacementFallback());
                                            }
                                            catch (Exception)
                                            {
                                                encoding = null;
                                            }
										}
										if (encoding == null)
										{
											try
											{
                                                encoding = Encoding.GetEncoding("iso-" + charsetName, new EncoderReplacementFallback(), new DecoderReplacementFallback());
											}
                                            catch (Exception)
											{
												encoding = null;
											}
										}								   
										if (encoding == null)
										{
											try
											{
                                                encoding = Encoding.GetEncoding(charsetName, new EncoderReplacementFallback(), new DecoderReplacementFallback());
											}
                                            catch (Exception)
											{
												encoding = null;
											}
										}
										if (encoding == null)
										    encoding = Encoding.UTF8; // Use UTF8 as fallback...
										// Returned without going through sr, which the finally below disposes.
										return new StreamReader(filename, encoding);
									}
								}
								// Without a CHARSET line the reader is at end of stream, so the
								// outer loop stops and the file is opened with File.OpenText
								// below.
								break;
							case "unicode":
							default:
                                sr.Dispose(); sr = null;
                                return File.OpenText(filename);
						}
					}
				}
			}
			finally 
			{
				if (sr != null)
					sr.Dispose();
			}
			return File.OpenText(filename);
		}

		~OFXImporterInput()
		{
		    Dispose(false);
		}

		public void Dispose()
		{
            Dispose(true);
            GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only managed resources are held, so a finalizer call with disposing false releases
		/// nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing && reader != null)
			{
				reader.Dispose();
				reader = null;
			}
		}
	}
}
