/*
 * Holds, in static state, the autocorrect and zoom settings shared by every editor, plus the event
 * handlers that each RichEditControl connects to. Option flags set elsewhere steer
 * RichEditAutoCorrect, which replaces the typed character, or a short run ending in it, by moving
 * the AutoCorrectInfo start position. The custom replacement list is read once from an encrypted
 * file in the user folder and cached until SwitchAutoCorrectOff clears it.
 */
using Core.Common;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.UI;
using System.Collections.Generic;
using System.IO;

namespace Scribbler.Code
{
	public static class WordProcessorHelper
	{
		/// <summary>
		/// Cache for AutoCorrectList. Null means it will be rebuilt on the next read when
		/// UseAutoCorrect is on.
		/// </summary>
		private static AutoCorrectReplaceInfoCollection _AutoCorrectList = null;

		public static RichEditBarController RichEditBarController { get; set; }
		public static List<string> RichEditMenuRemoveItems = new List<string>() { "Bullets and Numbering...", "Bookmark..." };
		public static float ZoomFactor { get; set; }
		public static bool SmartQuotes { get; set; }
		public static bool EmDashes { get; set; }
		public static bool Ellipses { get; set; }
		public static bool CapitaliseFirstLetter { get; set; }
		public static bool UseAutoCorrect { get; set; }
		public static bool IndentFirstLine { get; set; }

		public static void SwitchAutoCorrectOff()
		{
			_AutoCorrectList = null;
		}

		public static string ForceAutoCorrectFileCopy(bool force)
		{
			// The user copy lives in the user folder and is seeded from the copy beside the
			// executable.
			var dest = $"{GeneralHelper.GetOsFolder(OsFolders.AppDataAs)}{"acr.dat"}";
			// Copies when the user copy is missing or when force is true. A failed copy is only
			// logged, and the destination path is returned either way.
			if (!File.Exists(dest) || force)
			{
				var source = $"{GeneralHelper.GetExeFolder()}{"acr.dat"}";
				if (File.Exists(source))
				{
					try
					{
						File.Copy(source, dest, true);
					}
					catch (System.Exception ex)
					{
						Logger.LogException(ex);
					}
				}
			}
			return dest;
		}

		/// <summary>
		/// Each read may copy the file if the user copy is missing.
		/// </summary>
		public static string AutoCorrectFile => ForceAutoCorrectFileCopy(false);

		public static AutoCorrectReplaceInfoCollection AutoCorrectList
		{
			get
			{
				try
				{
					// Builds the list only once. Later reads return the cached list, which is null
					// when UseAutoCorrect was off and nothing has been cached.
					if (UseAutoCorrect && File.Exists(AutoCorrectFile) && (_AutoCorrectList == null))
					{
						_AutoCorrectList = new AutoCorrectReplaceInfoCollection();
						_AutoCorrectList.CaseSensitive = true;

						var acRepList = new List<string>();
						if (Encryptor.ReadEncryptedFile(acRepList, AutoCorrectFile))
						{
							foreach (var acRep in acRepList)
							{
								if (acRep.Equals("!START!"))
								{
									continue;
								}
								// A line must split into exactly two parts on '='. For example
								// "teh=the" becomes the pair (teh, the), while lines with no '='
								// or more than one are dropped.
								var split = acRep.Trim().Split('=');
								if (split.Length == 2)
								{
									var acr = new AutoCorrectReplaceInfo(split[0], split[1]);
									_AutoCorrectList.Add(acr);
								}
							}
						}
					}
				}
				catch (System.Exception ex)
				{
					Logger.LogException(ex, true);
				}
				return _AutoCorrectList;
			}
		}

		public enum ZoomType
		{
			Increment,
			Decrement
		}

		public static void UpdateZoom(ZoomType zoomType)
		{
			// Each step is 0.10, so a zoom of 1.0 becomes 1.1 or 0.9.
			var change = 0.10f;
			if (zoomType == ZoomType.Increment)
			{
				ZoomFactor += change;
			}
			else
			{
				ZoomFactor -= change;
			}
		}

		/// <summary>
		/// Handle exception on opening invalid files
		/// so program just gives a message, rather than crashing
		/// </summary>
		public static void RichEditInvalidFormatException()
		{
			// Always throws, so control never continues past a call to this method.
			throw new Doc97Exception("This file could not be opened. It may be an old format, password protected, or corrupt in some way.");
		}

		/// <summary>
		/// When tab switches, change formatting toolbar to this richedit
		/// </summary>
		public static void RichEditEnter(object sender)
		{
			try
			{
				// A sender that is not a RichEditControl fails the cast, and the error is logged.
				var rEdit = (RichEditControl)sender;
				if (RichEditBarController != null)
				{
					RichEditBarController.RichEditControl = rEdit;
				}
			}
			catch (System.Exception ex)
			{
				Logger.LogException(ex);
			}
		}

		/// <summary>
		/// Implement autocorrect features
		/// </summary>
		public static void RichEditAutoCorrect(object sender, AutoCorrectEventArgs e)
		{
			try
			{
				var info = e.AutoCorrectInfo;
				// Cleared first, so an early return or a caught exception applies no correction.
				e.AutoCorrectInfo = null;
				if (info.Text.Length <= 0)
				{
					return;
				}

				if (SmartQuotes && info.Text[0] == '\"')
				{
					string replaceWith = "“"; // default to opening quote
					int count = 0;
					// Walks back until it finds a closing quote, a paragraph break, or the
					// document start, all of which give an opening quote, or an opening quote,
					// which gives a closing one. For example, typing " after “Hello finds “ and
					// gives ”.
					while (info.DecrementStartPosition())
					{
						count++;
						if (info.Text[0] == '”')
						{
							break;
						}
						if (info.Text[0] == '\r')
						{
							break;
						}
						if (info.Text[0] == '“')
						{
							replaceWith = "”";
							break;
						}
					}
					// Steps forward as many times as it stepped back, so only the typed quote is
					// replaced.
					for (int i = 0; i < count; i++)
					{
						info.IncrementStartPosition();
					}
					info.ReplaceWith = replaceWith;
					e.AutoCorrectInfo = info;
				}
				else if (SmartQuotes && info.Text[0] == '\'')
				{
					string replaceWith = "’"; // default to closing quote
					if (!info.DecrementStartPosition())
					{
						replaceWith = "‘";
					}
					else
					{
						if (info.Text[0] == ' ' || info.Text[0] == '\r')
						{
							replaceWith = "‘"; // change to opening quote
						}
						// word capitalisation
						else if (UseAutoCorrect && info.Text[0] == 'i')
						{
							if (info.DecrementStartPosition())
							{
								if (char.IsWhiteSpace(info.Text[0]))
								{
									replaceWith = "I’";
								}
								else
								{
									info.IncrementStartPosition();
								}
							}
						}
						// Returns the start from the preceding character to the apostrophe.
						info.IncrementStartPosition();
					}
					info.ReplaceWith = replaceWith;
					e.AutoCorrectInfo = info;
				}
				else if (EmDashes && info.Text[0] == '-')
				{
					// The start moves back onto the first '-', so "--" becomes a single em dash.
					if (info.DecrementStartPosition())
					{
						if (info.Text[0] == '-')
						{
							info.ReplaceWith = "—";
							e.AutoCorrectInfo = info;
						}
					}
				}
				else if (Ellipses && info.Text[0] == '.')
				{
					// Needs three dots in a row. The start moves back two places so that "..." is
					// replaced.
					if (info.DecrementStartPosition())
					{
						if (info.Text[0] == '.')
						{
							if (info.DecrementStartPosition())
							{
								if (info.Text[0] == '.')
								{
									info.ReplaceWith = "…";
									e.AutoCorrectInfo = info;
								}
							}
						}
					}
				}
				else if (CapitaliseFirstLetter)
				{
					if (char.IsLetter(info.Text[0]))
					{
						var newStr = char.ToUpper(info.Text[0]).ToString();
						int count = 0;
						var atStart = false;
						// Steps back over spaces and tabs, stopping at a paragraph break, at any
						// other character, or at the document start.
						while (true)
						{
							if (!info.DecrementStartPosition())
							{
								atStart = true;
								break;
							}
							count++;
							if (!char.IsWhiteSpace(info.Text[0]) || info.Text[0] == '\r')
							{
								break;
							}
						}
						// Capitalises at the document start, after a paragraph break, or after a
						// '.' followed by whitespace. A '.' directly before the letter, as in
						// ".h", leaves it unchanged.
						if (!atStart && ((info.Text[0] != '.' && info.Text[0] != '\r') || (count == 1 && info.Text[0] == '.')))
						{
							return;
						}
						info.ReplaceWith = newStr;
						e.AutoCorrectInfo = info;
						for (int i = 0; i < count; i++)
						{
							info.IncrementStartPosition();
						}
					}
					else if (char.IsWhiteSpace(info.Text[0]))
					{
						// Handles a lone " i " by replacing "i" and the whitespace with "I" and
						// the same whitespace, when the character before the i is not a letter. An
						// i at the very start of the document is left alone because the second
						// step back fails.
						var newStr = "I" + info.Text[0];
						if (info.DecrementStartPosition())
						{
							if (info.Text[0] == 'i')
							{
								if (info.DecrementStartPosition())
								{
									if (!char.IsLetter(info.Text[0]))
									{
										info.ReplaceWith = newStr;
										e.AutoCorrectInfo = info;
										info.IncrementStartPosition();
									}
								}
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				Logger.LogException(ex);
			}
		}
	}
}
