/*
 * Holds a list of AbElement records kept in ascending Key order, along with string properties, a
 * cursor and the file they came from. Open looks at the first line of the file and then reads
 * either the header-and-sections layout that SaveAs writes or ARRB lines, which go one by one to
 * subclass hooks. SaveAs writes the sections in the order OpenROSY expects them. The key searches
 * assume ascending keys, and the sorted inserts and key getters are built on them. OpenHeader
 * reads only the properties and leaves openError at OpenHeader, so a later parameterless Open does
 * the full read. The playback, calibrate and export views are created on demand and reused until
 * disposed.
 */
using System;
using Generic = System.Collections.Generic;
using Configuration = Core.Configuration;

namespace Core.Data
{
	/// <summary>
	/// Subclasses supply the element parsing, version conversion and view hooks. ClearAll resets
	/// the loaded-file fields below but leaves the views, uniqueName, description, isReadOnly,
	/// openbw and openlog alone.
	/// </summary>
	public abstract class AbDatabase
	{
		/// <summary>
		/// databaseVersion is the version this class works at, and fileVersion is the version read
		/// from the file. A mismatch after reading triggers ConvertDatabase, and ClearAll sets
		/// fileVersion back to databaseVersion.
		/// </summary>
		protected double databaseVersion = 4.0;
		protected double fileVersion = 4.0;
		/// <summary>
		/// Holds AbElement items and may hold null slots. New(filename, count) fills it with count
		/// nulls for SetElement to replace. The Datalist property returns this list itself.
		/// </summary>
		protected System.Collections.ArrayList datalist = new System.Collections.ArrayList();
		protected Generic.Dictionary<string, string> properties = new System.Collections.Generic.Dictionary<string, string>();
		protected System.IO.FileInfo fileInfo;
		/// <summary>
		/// Filenames passed to OpenHeader or the full Open, each added at most once. The
		/// parameterless Open passes them back to the full Open.
		/// </summary>
		protected System.Collections.ArrayList fileInfoList = new System.Collections.ArrayList();
		protected bool exist = false;
		protected bool isEdited = false;
		protected bool isReadOnly = false;
		/// <summary>
		/// The cursor used by Get() and GetOffset and written as #Current. Goto keeps it within
		/// range.
		/// </summary>
		protected int current = 0;
		protected AbElement initValue = null;
		private DateTime newTime = DateTime.Now;
		/// <summary>
		/// The NewTime setter keeps this string in step with newTime. The two field initializers
		/// set them separately.
		/// </summary>
		protected string newTimeString = NORRETO.DateTime.ToString();
		/// <summary>
		/// Reads NULL after a normal open. It holds OpenHeader while only the header has been read,
		/// and FileNotFound, OpenCorruptedFile or DataTypeNotFound when a read goes wrong.
		/// </summary>
		protected Core.Enum.Error openError = Core.Enum.Error.NULL;
		private Core.Enum.DataType datatype = Core.Enum.DataType.NULL;
		/// <summary>
		/// Lets OpenHeader read the file only once until ClearAll resets it.
		/// </summary>
		private bool isOpenHeader = false;
		protected System.ComponentModel.BackgroundWorker openbw = null;
		protected Core.Project.OpenLog openlog = null;
		/// <summary>
		/// Makes SaveAs refuse to start a second write while one is in progress.
		/// </summary>
		private bool isSaving = false;
		protected string description;
		/// <summary>
		/// The placeholder value Configuration.UnknowUniqueName counts as "not set" in Name,
		/// UniqueName and ExportName.
		/// </summary>
		protected string uniqueName = Configuration.UnknowUniqueName;
		protected System.Windows.Forms.Form playbackView = null;
		protected System.Windows.Forms.Form calibrateView = null;
		protected Core.Export.View view = null;


		#region //GENERAL//
		public override string ToString()
		{
			return NORRETO.String.InsertSpace(this.Name);
		}
		public virtual System.Drawing.Bitmap Icon
		{
			get
			{
				// A new blank 20 by 20 bitmap on each get, unless a subclass overrides it.
				return new System.Drawing.Bitmap(20, 20);
			}
		}

		//ABSTRACT
		public abstract Core.Enum.DatabaseType DatabaseType { get; }
		public abstract AbElement ElementExample { get; }

		//DEFAULT
		public virtual bool IsDatabase(System.IO.FileInfo file) { return false; }
		public double FileVersion { get { return this.fileVersion; } }
		public System.Collections.ArrayList Datalist { get { return this.datalist; } }

		//ABSTRACT
		public abstract void ClearExtraSetting();
		protected virtual bool SetElement(int index) { return false; }
		/// <summary>
		/// Gets each data line of the saved layout split on '|', starting with the index SaveAs
		/// wrote. The result is ANDed into the open's success.
		/// </summary>
		protected abstract bool SetElement(string[] substring);
		/// <summary>
		/// Gets each ARRB line prefixed with the full filename and '|'. OpenARRB ignores the
		/// result.
		/// </summary>
		protected abstract bool SetElement2(string filenameAndLine);
		protected abstract void SetInitValue(string[] substring);
		protected abstract void ConvertDatabase();
		/// <summary>
		/// Runs after reading in OpenHeader and OpenROSY, and its result becomes part of what they
		/// return.
		/// </summary>
		protected abstract bool DatabaseExtraSetting();
		/// <summary>
		/// The ARRB counterpart, run once after all lines are read.
		/// </summary>
		protected abstract void DatabaseExtraSetting2();
		/// <summary>
		/// Runs when the file is missing. Its result is what Open or OpenHeader returns.
		/// </summary>
		protected abstract bool FileNotExisted();
		public abstract void Config(Generic.Dictionary<string, string> prop);
		//DEFAULT
		public bool IsReadOnly { set { this.isReadOnly = value; } }
		public AbElement InitValue { get { return this.initValue; } }
		public int Current { get { return this.current; } }
		public System.IO.FileInfo FileInfo { get { return this.fileInfo; } }
		public virtual string Extension
		{
			get { return ".txt"; }
		}
		/// <summary>
		/// ClearExtraSetting lets the subclass drop its own state. Resetting fileVersion means a
		/// store rebuilt through New is written at databaseVersion.
		/// </summary>
		public void ClearAll()
		{
			this.datalist.Clear();
			this.initValue = null;
			this.properties.Clear();
			this.ClearExtraSetting();
			this.fileVersion = this.databaseVersion;
			this.fileInfo = null;
			this.exist = false;
			this.isEdited = false;
			this.current = 0;
			this.datatype = Core.Enum.DataType.NULL;
			this.openError = Core.Enum.Error.NULL;
			this.fileInfoList.Clear();
			this.isOpenHeader = false;
		}
		/// <summary>
		/// Keeps the properties, file and cursor. Marking the store edited lets Save write an empty
		/// data section.
		/// </summary>
		public void ClearData()
		{
			this.datalist.Clear();
			this.isEdited = true;
		}

		public int Count { get { return this.datalist.Count; } }
		public string Description { get { return this.description; } }

		public bool Exist { get { return this.exist; } }
		public bool IsEdited { get { return this.isEdited; } }
		protected DateTime NewTime
		{
			get { return this.newTime; }
			set
			{
				this.newTime = value;
				this.newTimeString = NORRETO.DateTime.ToString(newTime);
			}
		}
		/// <summary>
		/// Reuses the current file path, or a temporary path under AppDataFolder when no file is
		/// set.
		/// </summary>
		public void New()
		{
			//Get old file info
			if (this.fileInfo != null)
				this.New(fileInfo.FullName);
			else
				this.New(Configuration.AppDataFolder + "\\temperror.txt");
		}
		public void New(string filename)
		{
			this.New(filename, 0);
		}
		/// <summary>
		/// NewTime is stamped before ClearAll, which does not touch it. Setting exist and isEdited
		/// lets SaveAs write the new store even with no further changes. For example, count 3 gives
		/// Count 3 with Get(0) null until it is filled.
		/// </summary>
		public void New(string filename, int count)
		{
			this.NewTime = DateTime.Now;
			this.ClearAll();
			this.fileInfo = new System.IO.FileInfo(filename);
			this.datalist.AddRange(new object[count]);
			this.exist = true;
			this.isEdited = true;
		}

		public void ClearProperties()
		{
			this.isEdited = true;
			this.properties.Clear();
		}
		public bool ContainProperty(string name)
		{
			return this.properties.ContainsKey(name);
		}
		/// <summary>
		/// Overwrites an existing name or adds a new one. The store is marked edited even when the
		/// value does not change.
		/// </summary>
		public void AddProperties(string name, string value)
		{
			this.isEdited = true;
			if (this.ContainProperty(name))
				this.properties[name] = value;
			else
				this.properties.Add(name, value);
		}
		/// <summary>
		/// A missing name and an empty value both give "". Use ContainProperty to tell them apart.
		/// </summary>
		public string GetProperties(string name)
		{
			if (this.ContainProperty(name))
				return this.properties[name];
			else
				return "";
		}
		public int GetPropertiesCount() { return this.properties.Count; }

		public Core.Enum.Error Error { get { return this.openError; } }

		public bool Open() { return this.Open(null); }
		/// <summary>
		/// Acts only after OpenHeader has left openError at OpenHeader. It passes the recorded
		/// filenames to the full Open with the stored openlog and returns true without checking
		/// their results.
		/// </summary>
		public bool Open(System.ComponentModel.BackgroundWorker worker)
		{
			if (openError == Core.Enum.Error.OpenHeader)
			{
				for (int i = 0; i < this.fileInfoList.Count; i++)
					this.Open(fileInfoList[i].ToString(), worker, this.openlog);
				return true;
			}
			return false;
		}
		public bool OpenHeader(string filename, System.ComponentModel.BackgroundWorker worker)
		{
			if (!this.fileInfoList.Contains(filename))
				this.fileInfoList.Add(filename);
			if (isOpenHeader) return false;
			isOpenHeader = true;
			this.fileInfo = new System.IO.FileInfo(filename);
			// Set before the file is checked, so a later parameterless Open does the full read
			// even if this file was missing.
			this.openError = Core.Enum.Error.OpenHeader;
			if (fileInfo.Exists)
			{
				string[] lines = System.IO.File.ReadAllLines(fileInfo.FullName);
				for (int i = 0; i < lines.Length; i++)
				{
					//ReportProgress
					if (worker != null)
						worker.ReportProgress((int)((double)i / (double)lines.Length * 100.0), "Opening " + fileInfo.Name);

					string str = lines[i];

					string[] substring;
					substring = str.Split('=');
					// Only the part before the first '=' is compared, so a header line carrying a
					// value still matches by its name.
					if (substring[0] == "#General Details")
						break;
					else if (substring[0] == "#Properties")
					{
						// Each property line is split at its first '=', so a value may itself
						// contain '='. Lines with no '=' are skipped.
						i++;
						while (lines[i] != "#End")
						{
							int index0 = lines[i].IndexOf('=');
							if (index0 != -1)
								this.AddProperties(lines[i].Substring(0, index0), lines[i].Substring(index0 + 1));
							i++;
						}
					}
					else if (substring[0] == "#Data")
						break;
				}

				// isEdited is cleared because AddProperties set it while loading.
				this.exist = true;
				this.isEdited = false;
				if (this.fileVersion != this.databaseVersion)
					this.ConvertDatabase();
				return this.DatabaseExtraSetting();
			}
			else
			{
				this.exist = false;
				this.isEdited = false;
				return this.FileNotExisted();
			}
		}
		/// <summary>
		/// Stores the log and worker for the format readers, records the filename and clears
		/// openError before reading.
		/// </summary>
		public bool Open(string filename, System.ComponentModel.BackgroundWorker worker, Core.Project.OpenLog openlog)
		{
			this.openlog = openlog;
			if (!this.fileInfoList.Contains(filename))
				this.fileInfoList.Add(filename);
			this.openbw = worker;

			this.fileInfo = new System.IO.FileInfo(filename);
			this.openError = Core.Enum.Error.NULL;
			if (fileInfo.Exists)
			{
				// The first line is read through a reader of its own, which is closed before the
				// chosen reader opens the file again from its start.
				using (System.IO.StreamReader tr = new System.IO.StreamReader(filename))
				{
					string str = tr.ReadLine();
					// The format is chosen from the first line alone: a line holding "Count" or
					// the header marker written by SaveAs means the ROSY text format, and anything
					// else, an empty file included, is read as ARRB.
					if (str != null && (str.Contains("Count") || str.Contains("Draletro")))
						this.datatype = Core.Enum.DataType.ROSY;
					else
						this.datatype = Core.Enum.DataType.ARRB;
				}
				if (this.datatype == Core.Enum.DataType.ROSY)
					return this.OpenROSY();
				else if (this.datatype == Core.Enum.DataType.ARRB)
					return this.OpenARRB();
				else
				{
					this.openError = Core.Enum.Error.DataTypeNotFound;
					return false;
				}
			}
			else
			{
				// The store counts as not loaded, and the subclass decides the result.
				this.exist = false;
				this.isEdited = false;
				this.openError = Core.Enum.Error.FileNotFound;
				return this.FileNotExisted();
			}
		}
		/// <summary>
		/// Reads the whole file once just to count lines for progress, then streams it again to
		/// parse it.
		/// </summary>
		private bool OpenROSY()
		{
			int totalLines = System.IO.File.ReadAllLines(this.fileInfo.FullName).Length;
			double currentLine = 0.0d;

			bool success = true;
			using (System.IO.StreamReader file = new System.IO.StreamReader(fileInfo.FullName))
			{
				string str;
				while ((str = file.ReadLine()) != null)
				{
					// Counts outer lines only. Lines consumed inside the #Properties and #Data
					// loops do not advance it, so the outer percentage does not move through those
					// blocks.
					currentLine++;

					//ReportProgress
					if (this.openbw != null)
						this.openbw.ReportProgress((int)((double)currentLine / (double)totalLines * 100.0), "Opening " + fileInfo.Name);

					string[] substring;
					substring = str.Split('=');
					// #Count calls New, which runs ClearAll and wipes properties, current and
					// fileVersion. SaveAs writes #FileVersion before #Count, so the version read
					// is kept across it; the other headers come after #Count.
					if (substring[0] == "#Count")
					{
						double version = this.fileVersion;
						this.New(fileInfo.FullName, Convert.ToInt32(substring[1]));
						this.fileVersion = version;
					}

					// The first header line and blank lines match none of these names and are
					// skipped.
					if (substring[0] == "#Current")
						this.current = Convert.ToInt32(substring[1]);
					else if (substring[0] == "#FileVersion")
						this.fileVersion = Convert.ToDouble(substring[1]);
					else if (substring[0] == "#Description")
						this.description = substring[1];
					else if (substring[0] == "#InitValue")
					{
						// "null" marks no initial value; otherwise it holds key|message as a data
						// line does.
						string init = str.Substring(str.IndexOf('=') + 1);
						if (init != "null")
							this.SetInitValue(init.Split('|'));
					}
					else if (substring[0] == "#Properties")
						while ((str = file.ReadLine()) != null)
						{
							if (str == "#End")
								break;
							int index0 = str.IndexOf('=');
							if (index0 != -1)
								this.AddProperties(str.Substring(0, index0), str.Substring(index0 + 1));
						}
					else if (substring[0] == "#Data")
					{
						// j counts data lines and must end equal to the Count set by #Count. For
						// example, #Count=5 followed by four data lines marks the open as failed.
						int j = 0;
						while ((str = file.ReadLine()) != null)
						{
							if (str == "#End")
								break;
							substring = str.Split('|');
							// A failing line does not stop the read, so the lines after it still
							// load.
							success &= this.SetElement(substring);

							//ReportProgress
							j++;
							if (this.openbw != null)
								this.openbw.ReportProgress((int)((double)j / (double)this.Count * 100.0), j + "/" + this.Count + " " + fileInfo.Name);
						}
						if (j != this.Count)
							success = false;
					}
				}
			}
			// A corrupted file still counts as loaded and still goes through conversion and
			// DatabaseExtraSetting.
			if (success == false)
				this.openError = Core.Enum.Error.OpenCorruptedFile;

			this.exist = true;
			this.isEdited = false;
			// For example, a file written at version 3 opened by a store at 4.0 is converted after
			// all its data is in place.
			if (this.fileVersion != this.databaseVersion)
				this.ConvertDatabase();
			// The non-short-circuit & makes DatabaseExtraSetting run even when reading failed.
			return success & this.DatabaseExtraSetting();
		}
		/// <summary>
		/// When nothing is loaded yet, it starts fresh through New and sets isReadOnly, so SaveAs
		/// refuses to write over the ARRB file. When a store is already loaded, New is skipped and
		/// the data already held is not cleared.
		/// </summary>
		private bool OpenARRB()
		{
			if (!this.Exist)
			{
				this.New(fileInfo.FullName);
				this.isReadOnly = true;
			}

			string[] lines = System.IO.File.ReadAllLines(fileInfo.FullName);
			for (int i = 0; i < lines.Length; i++)
			{
				//ReportProgress
				if (this.openbw != null)
					this.openbw.ReportProgress((int)((double)i / (double)lines.Length * 100.0), "Opening " + fileInfo.Name);

				// The full filename is joined to the line with '|'.
				this.SetElement2(fileInfo.FullName + "|" + lines[i]);
			}
			this.DatabaseExtraSetting2();
			
			// It reports success whatever SetElement2 returned.
			exist = true;
			openError = Core.Enum.Error.NULL;
			return true;
		}

		/// <summary>
		/// Returns false when no file is set, such as after ClearAll.
		/// </summary>
		public bool Save()
		{
			if (this.fileInfo != null)
				return this.SaveAs(this.fileInfo.FullName);
			else
				return false;
		}
		/// <summary>
		/// Writes only when the store is loaded, edited, not already saving and not read-only.
		/// Otherwise it returns false, so saving an unchanged store gives false. fileInfo moves to
		/// the new name before writing, even if the write then fails.
		/// </summary>
		public bool SaveAs(string filename)
		{
			if (this.exist && this.isEdited && this.isSaving == false && this.isReadOnly == false)
			{
				this.isSaving = true;
				this.fileInfo = new System.IO.FileInfo(filename);
				try
				{
					using (System.IO.StreamWriter file = new System.IO.StreamWriter(filename))
					{
						file.WriteLine("#Road Survey System (ROSY). Draletro Co.,Ltd.");
						file.WriteLine("#Description=" + this.description);
						file.WriteLine("#FileVersion=" + this.fileVersion);
						file.WriteLine("#Count=" + this.Count);
						file.WriteLine("#Current=" + this.current);
						file.WriteLine();
						file.WriteLine("#Properties");
						foreach (Generic.KeyValuePair<string, string> kvp in this.properties)
							file.WriteLine(kvp.Key + "=" + kvp.Value);
						file.WriteLine("#End");
						file.WriteLine();
						// Written as "null" or as the element's SaveString, which OpenROSY splits
						// on '|' for SetInitValue.
						file.WriteLine("#InitValue=" + (this.InitValue == null ? "null" : this.InitValue.SaveString));
						file.WriteLine("#Data");
						for (int i = 0; i < this.Count; i++)
							file.WriteLine(i + "|" + this.Get(i).SaveString);
						file.WriteLine("#End");
					}
				}
				catch
				{
					// The store stays edited, so the changes are not taken for saved.
					this.isSaving = false;
					return false;
				}
				// The flags are reset only after the writer has been disposed.
				this.isSaving = false;
				this.isEdited = false;
				return true;
			}
			else
				return false;
		}
		/// <summary>
		/// The result of Save is not checked. ClearAll runs even when the save was skipped or
		/// failed, so those changes are dropped.
		/// </summary>
		public void CloseSave()
		{
			if (this.exist)
			{
				this.Save();
				this.ClearAll();
			}
		}
		/// <summary>
		/// Discards the loaded state without writing anything.
		/// </summary>
		public void CloseWtSave()
		{
			if (this.exist)
			{
				this.ClearAll();
			}
		}
		#endregion

		#region//ARRAY LIST//
		/// <summary>
		/// Appends with no regard to key order and returns the position reported by ArrayList.Add.
		/// </summary>
		public int Add(AbElement o)
		{
			this.isEdited = true;

			int index = datalist.Add(o);

			return index;
		}
		/// <summary>
		/// Places o next to the element FindIndex returns for its key. It goes before element 0
		/// when its key is lower, is appended for -2, and otherwise goes just after the found
		/// index.
		/// </summary>
		public int Add2(AbElement o)
		{
			this.isEdited = true;
			int resultValue = this.FindIndex(o.Key, 0);
			// FindIndex returns -1 for a key below the first element and -2 for a key after the
			// last. A -1 falls through to the last branch and is inserted at position 0.
			if (resultValue == 0 && this.Count > 0 && o.Key < this.Get(resultValue).Key)
			{
				datalist.Insert(resultValue, o);
				return resultValue;
			}
			else if (resultValue == -2)
			{
				return datalist.Add(o);
			}
			else
			{
				datalist.Insert(resultValue + 1 > datalist.Count ? datalist.Count : resultValue + 1, o);
				return resultValue + 1;
			}
		}
		/// <summary>
		/// An exact match found by a linear scan, so key order does not matter here.
		/// </summary>
		public AbElement Get2(long key)
		{
			int index = this.FindIndex2(key);
			// Get reads -1 as the last element, so a key that is not there gives null here.
			return index == -1 ? null : this.Get(index);
		}
		public AbElement Get()
		{
			return this.Get(this.current);
		}
		/// <summary>
		/// Out-of-range indexes give null instead of throwing, which lets the searches probe
		/// neighbours such as i + 1 without checking bounds.
		/// </summary>
		public AbElement Get(int index)
		{
			if (index == -1)
				index = this.Count - 1;
			if (0 <= index && index < this.Count)
				return (AbElement)this.datalist[index];
			else
				return null;
		}
		/// <summary>
		/// Returns the element whose window contains the key in FindIndex. A -2 result gives null.
		/// </summary>
		public AbElement Get(long key)
		{
			int index = this.FindIndex(key, 0);
			return this.Get(index);
		}
		/// <summary>
		/// Returns the element with the largest key not above the given key, held to the first
		/// element. With keys 10, 20 and 30, key 25 gives 20, key 5 gives 10 and key 40 gives 30.
		/// </summary>
		public AbElement GetUpperBound(long key)
		{
			int index = this.FindLowerIndex(key);
			return this.Get(index);
		}
		/// <summary>
		/// Relative to the cursor. A result outside the list gives null.
		/// </summary>
		public AbElement GetOffset(int offset)
		{
			return this.Get(this.current + offset);
		}
		public AbElement GetLastElement()
		{
			return this.Get(this.Count - 1);
		}
		public AbElement GetFirstElement()
		{
			return this.Get(0);
		}
		/// <summary>
		/// An out-of-range index is ignored and the edited flag stays as it was.
		/// </summary>
		public void Set(int index, AbElement o)
		{
			if (0 <= index && index < this.Count)
			{
				this.datalist[index] = o;
				this.isEdited = true;
			}
		}
		/// <summary>
		/// With keys 10, 20 and 30, key 25: FindIndex gives 2 (key 30), and 25 &lt; 30 drops it to
		/// 1, so 25 is inserted at 2. Key 5 gets -1 and goes in at 0, and key 40 gets -2 and is
		/// appended.
		/// </summary>
		public void InsertSort(AbElement o)
		{
			int index = FindIndex(o.Key, 0);
			// FindIndex gives the nearest element, so a key below it goes before it, and -2 (after
			// the last) appends.
			if (index >= 0 && o.Key < this.Get(index).Key) index--;
			datalist.Insert(index == -2 ? this.Count : index + 1, o);
			this.isEdited = true;
		}
		/// <summary>
		/// Searches from the end of the list. With keys 10, 20 and 30, key 25 finds 1 and goes in
		/// at 2. An empty store gives -1, so o goes in at 0.
		/// </summary>
		public void InsertSortBackward(AbElement o)
		{
			int index = FindIndexBackward(o.Key, 0, this.Count - 1);
			datalist.Insert(index + 1, o);
			this.isEdited = true;
		}
		public void Insert(int index, AbElement o)
		{
			datalist.Insert(index, o);
			this.isEdited = true;
		}

		//FindIndex: key must be in ascending order AND unique
		public int FindLowerIndex(long key)
		{
			return this.FindLowerIndex(key, 0, this.Count);
		}
		/// <summary>
		/// end is exclusive. The loop skips null slots and elements whose Key is 0 or less, so a
		/// key that falls only after such an element gives -1.
		/// </summary>
		public int FindLowerIndex(long key, int begin, int end)
		{
			// A key at or below the first element gives begin. A key at or above the last gives
			// the last element, end - 1.
			if (this.Get(begin) != null && key <= this.Get(begin).Key) return begin;
			if (this.Get(end - 1) != null && key >= this.Get(end - 1).Key) return end - 1;
			for (int i = begin; i < end - 1; i++)
			{
				if (this.Get(i) != null && this.Get(i).Key > 0)
				{
					long lowerBound = this.Get(i).Key;
					long upperBound = this.Get(i + 1).Key;
					if (lowerBound <= key && key < upperBound)
					{
						begin = i;
						return i;
					}
				}
			}
			return -1;
		}
		public int FindIndex(long key, int begin)
		{
			return this.FindIndex(key, ref begin, this.Count);
		}
		/// <summary>
		/// Each element covers keys from halfway to its previous key up to halfway to its next key.
		/// With keys 10, 20 and 30 the windows are [5,15), [15,25) and [25,35), so key 25 gives 2.
		/// begin is by ref so a caller can carry on from the match, while the public overload
		/// passes a copy.
		/// </summary>
		protected int FindIndex(long key, ref int begin, int end)
		{
			// Here -1 means the key is below the range and -2 means it is after the last
			// element. Callers tell these apart from a found index.
			if (this.Get(begin) != null && key < this.Get(begin).Key) return -1;
			if (this.Get(end - 1) != null && key > this.Get(end - 1).Key) return -2;
			for (int i = begin; i < end; i++)
			{
				if (this.Get(i) != null && this.Get(i).Key > 0)
				{
					// A missing neighbour at either end or in a null slot, or one with a negative
					// key, is replaced by the element's own key.
					long timea = i == 0 || this.Get(i - 1) == null ? this.Get(i).Key : this.Get(i - 1).Key;
					long timeb = this.Get(i + 1) == null ? this.Get(i).Key : this.Get(i + 1).Key;
					if (timea < 0)
						timea = this.Get(i).Key;
					if (timeb < 0)
						timeb = this.Get(i).Key;

					long lowerbound = (this.Get(i).Key + timea) / 2;
					long upperbound = (this.Get(i).Key + timeb) / 2;
					// At an end the window would otherwise be empty. The first element widens down
					// by half its gap to the next, so 10 with next 20 goes from 10 to 5, and the
					// last widens up the same way, so 30 with previous 20 goes from 30 to 35.
					if (this.Get(i).Key == lowerbound)
						lowerbound -= this.Get(i + 1) == null ? 0 : upperbound - this.Get(i).Key;
					if (this.Get(i).Key == upperbound)
						upperbound += this.Get(i + 1) != null ? 0 : i == 0 || this.Get(i - 1) == null ? 0 : this.Get(i).Key - lowerbound;
					if (lowerbound <= key && key < upperbound)
					{
						begin = i;
						return i;
					}
				}
			}
			return -1;
		}

		//FindIndex: specially design to work with timestamps data storage
		public int FindIndexBackward(long key, int begin, int end)
		{
			if (this.Get(begin) == null) return -1;
			if (this.Get(end) == null) return -1;
			if (key <= this.Get(begin).Key) return begin;
			if (this.Get(end).Key <= key) return end;
			for (int i = end; i >= begin; i--)
			{
				if (this.Get(i).Key <= key && key < this.Get(i + 1).Key)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// A linear scan that returns the first element whose key equals key exactly.
		/// </summary>
		public int FindIndex2(long key)
		{
			for (int i = 0; i < this.Count; i++)
			{
				if (this.Get(i).Key == key)
					return i;
			}
			return -1;
		}

		public bool Goto(int index)
		{
			return this.Goto(index, 1);
		}
		/// <summary>
		/// offset is the number of text line
		/// </summary>
		public bool Goto(int index, int offset)
		{
			this.isEdited = true;
			this.current = index;
			if (current > this.Count - offset)
			{
				this.current = this.Count - offset;
				return false;
			}
			else if (current < 0)
			{
				this.current = 0;
				return false;
			}
			else
				return true;
		}
		public bool Next()
		{
			return this.Next(1);
		}
		/// <summary>
		/// offset also sets the upper limit. With Count 10 and current 3, Next(5) asks for 8 but
		/// stops at 5 and returns false.
		/// </summary>
		public bool Next(int offset)
		{
			return this.Goto(current + offset, offset);
		}
		public bool Previous()
		{
			return this.Previous(1);
		}
		/// <summary>
		/// With current 1, Previous(3) asks for -2, stops at 0 and returns false.
		/// </summary>
		public bool Previous(int offset)
		{
			return this.Goto(current - offset, offset);
		}
		public void First() { this.Goto(0); }
		/// <summary>
		/// Asks for Count + 1, which Goto pulls back to Count - 1, so with Count 10 the cursor
		/// lands on 9.
		/// </summary>
		public void Last() { this.Last(-1); }
		public void Last(int offset)
		{
			this.Goto(Count - offset);
		}
		/// <summary>
		/// Checks only that the index is in range, not that the slot holds an element.
		/// </summary>
		public bool Contains(int index)
		{
			if (0 <= index && index < Count)
				return true;
			else
				return false;
		}
		#endregion

		#region//ENTERTAIN
		/// <summary>
		/// The name is chosen in order: a set uniqueName, then the spaced DatabaseType name when it
		/// is not NULL, then the placeholder when no file is set. Failing all those, it is the last
		/// space-separated word of the file name without its extension, so "Survey A Odo.txt" gives
		/// "Odo".
		/// </summary>
		public string Name
		{
			get
			{
				string name;
				if (uniqueName != Configuration.UnknowUniqueName)
					name = uniqueName;
				else if (DatabaseType != Core.Enum.DatabaseType.NULL)
					name = NORRETO.String.InsertSpace(DatabaseType.ToString());
				else if (fileInfo == null)
					name = Configuration.UnknowUniqueName;
				else
				{
					string[] name2 = fileInfo.Name.Remove(fileInfo.Name.Length - fileInfo.Extension.Length).Split(' ');
					name = name2[name2.Length - 1];
				}
				return name;
			}
		}
		/// <summary>
		/// FMD = Front Magnet Deflection
		/// RMD = Rear Magnet Deflection
		/// GPS
		/// </summary>
		public virtual string UniqueName
		{
			// The type name, followed by a space and uniqueName unless uniqueName equals the type
			// name or is the placeholder. For example, type T with uniqueName "2" gives "T 2".
			get
			{
				return DatabaseType.ToString() + (uniqueName.Equals(DatabaseType.ToString()) ? "" : (uniqueName.Equals(Configuration.UnknowUniqueName) ? "" : " " + uniqueName));
			}
			set
			{
				this.uniqueName = value;
			}
		}
		/// <summary>
		/// While the name is taken in the project directory, a counter digit is appended, and the
		/// digits build up: X, then X0, X01, X012. Names are compared as exact strings against the
		/// directory listing.
		/// </summary>
		public virtual string GetNewFilename(Core.Project.Info project)
		{
			string filename = project.MainProjectDirectory + "\\" + project.Fullname + " " + this.UniqueName;
			System.Collections.ArrayList lib = new System.Collections.ArrayList();
			lib.AddRange(System.IO.Directory.GetFiles(project.MainProjectDirectory));
			for (int i = 0; lib.Contains(filename + this.Extension); i++)
			{
				filename += i;
			}
			return filename + this.Extension;
		}
		/// <summary>
		/// Measures the caption "Name (Count)" in 10-point sans serif, hands its width to the other
		/// overload and returns it to the caller.
		/// </summary>
		public System.Drawing.Bitmap DrawLine(long startKey, long stopKey, int ImageWidth, System.Drawing.Color color, ref int textWidth)
		{
			System.Drawing.SizeF textSize = Drawing.String.MeasureString(this.Name + " (" + this.Count + ")", new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10.0f));
			textWidth = (int)textSize.Width;
			return this.DrawLine(startKey, stopKey, ImageWidth, color, textWidth);
		}
		public virtual System.Drawing.Bitmap DrawLine(long startKey, long stopKey, int ImageWidth, System.Drawing.Color color, int textWidth)
		{
			// Builds a row 17 pixels tall filled with the control colour.
			System.Drawing.Bitmap image = Drawing.Rectangles.Fill(new System.Drawing.Size(ImageWidth, 17), Drawing.Default.ControlColor);
			// The caption takes the right-hand textWidth pixels, and keys are drawn in the
			// remaining width.
			ImageWidth -= textWidth;

			// c is pixels per key unit. For example, 500 pixels left after the caption with keys 0
			// to 1000 gives c = 0.5, so key 400 lands at 400 × 0.5 + 3 = 203.
			double c = (double)ImageWidth / (double)Math.Abs(stopKey - startKey);
			System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image);
			g.DrawLine(new System.Drawing.Pen(color), 3, 7, ImageWidth, 7);
			for (int i = 0; i < Count; i++)
			{
				AbElement curr = Get(i);
				if (curr != null)
				{
					int end = (int)((curr.Key - startKey) * c) + 3;
					// Dots that fall outside the key area are not drawn. The offset of 3 matches
					// where the line starts.
					if (0 <= end && end < ImageWidth)
					{
						try
						{
							g.FillEllipse(new System.Drawing.SolidBrush(color), end - 3, 4, 7, 7);
						}
						catch { }
					}
				}
			}
			// The caption starts where the key area ends.
			g.DrawString(this.Name + " (" + this.Count + ")", new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10.0f), new System.Drawing.SolidBrush(color), new System.Drawing.PointF(ImageWidth, 0));
			g.Dispose();
			return image;
		}
		public virtual bool CanPlayback { get { return false; } }
		/// <summary>
		/// When there is no live view, the worker opens the data and builds the view through the
		/// subclass hook, and its completion shows the view. A live view is shown straight away.
		/// The handlers are added to the worker passed in on each call.
		/// </summary>
		public void NewPlaybackView(System.Windows.Forms.Form mdiParent, Core.Project.AbTrack2 track, System.ComponentModel.BackgroundWorker background)
		{
			if (this.playbackView == null || this.playbackView.IsDisposed)
			{
				background.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundNewPlaybackView);
				background.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundNewPlaybackViewRunworkComplete);
				background.RunWorkerAsync(new object[] { track, mdiParent });
			}
			else this.BackgroundNewPlaybackViewRunworkComplete(mdiParent, track);
		}
		private void BackgroundNewPlaybackViewRunworkComplete(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// The result is the argument array: the track, then the MDI parent.
			object[] a = (object[])e.Result;
			this.BackgroundNewPlaybackViewRunworkComplete((System.Windows.Forms.Form)a[1], (Core.Project.AbTrack2)a[0]);
		}
		private void BackgroundNewPlaybackViewRunworkComplete(System.Windows.Forms.Form mdiParent, Core.Project.AbTrack2 track)
		{
			// playbackView stays null when the subclass hook creates no view, and then nothing is
			// shown. Otherwise it opens at the cursor.
			if (this.playbackView != null)
			{
				if (mdiParent != null)
					this.playbackView.MdiParent = mdiParent;
				this.playbackView.Name = this.Name;
				this.playbackView.Text = NORRETO.String.InsertSpace(this.Name);
				this.playbackView.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
				this.playbackView.Show();
				this.playbackView.Activate();
				this.ShowPlaybackData(track, this.current);
			}
		}
		private void BackgroundNewPlaybackView(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			object[] a = (object[])e.Argument;
			e.Result = e.Argument;
			// Runs on the worker thread. Open only reloads when OpenHeader left a full read
			// pending. The same worker goes to the subclass hook for progress.
			this.Open((System.ComponentModel.BackgroundWorker)sender);
			this.NewPlaybackView((Core.Project.AbTrack2)a[0], (System.ComponentModel.BackgroundWorker)sender);
		}
		protected virtual void NewPlaybackView(Core.Project.AbTrack2 track, System.ComponentModel.BackgroundWorker background) { }

		/// <summary>
		/// The index overload passes key -1, and the key overload passes index -1.
		/// </summary>
		public void ShowPlaybackData(Core.Project.AbTrack2 track, int index)
		{
			if (this.playbackView != null && !this.playbackView.IsDisposed)
				this.ShowPlaybackData(track, index, -1);
		}
		public void ShowPlaybackData(Core.Project.AbTrack2 track, long key)
		{
			if (this.playbackView != null && !this.playbackView.IsDisposed)
				this.ShowPlaybackData(track, -1, key);
		}
		protected virtual void ShowPlaybackData(Core.Project.AbTrack2 track, int index, long key) { }

		
		public virtual bool CanCalibrate { get { return false; } }
		public virtual bool IsCalibrationNeeded { get { return false; } }
		/// <summary>
		/// The worker's DoWork only passes its argument through, and the view is built when the
		/// worker completes. The direct call below shows a view that is already live, and does
		/// nothing when none is.
		/// </summary>
		public void NewCalibrateView(System.Windows.Forms.Form mdiParent, Core.Project.AbTrack2 track, System.ComponentModel.BackgroundWorker background)
		{
			if (this.calibrateView == null || this.calibrateView.IsDisposed)
			{
				background.DoWork += new System.ComponentModel.DoWorkEventHandler(background_DoWork);
				background.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(background_RunWorkerCompleted);
				background.RunWorkerAsync(new object[] { track, mdiParent });
			}
			this.background_RunWorkerCompleted(mdiParent, track);
		}
		private void background_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			object[] a = (object[])e.Result;
			// The view is built here, on the UI thread, so its menus work. The worker has finished,
			// so none is handed on for progress.
			this.NewCalibrateView((Core.Project.AbTrack2)a[0], null);
			this.background_RunWorkerCompleted((System.Windows.Forms.Form)a[1], (Core.Project.AbTrack2)a[0]);
		}
		private void background_RunWorkerCompleted(System.Windows.Forms.Form mdiParent, Core.Project.AbTrack2 track)
		{
			if (this.calibrateView != null && !this.calibrateView.IsDisposed)
			{
				this.calibrateView.MdiParent = mdiParent;
				Callback.Forms.Text(this.calibrateView, NORRETO.String.InsertSpace(this.Name));
				Callback.Forms.FormBorderStyle(this.calibrateView, System.Windows.Forms.FormBorderStyle.SizableToolWindow);
				this.calibrateView.Show();
				this.calibrateView.Activate();
			}
		}
		private void background_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			e.Result = e.Argument;
		}
		protected virtual void NewCalibrateView(Core.Project.AbTrack2 track, System.ComponentModel.BackgroundWorker background) { }

		public void ShowCalibrateData(Core.Project.AbTrack2 track, int index)
		{
			if (this.calibrateView != null && !this.calibrateView.IsDisposed)
				this.ShowCalibrateData(track, index, -1);
		}
		public void ShowCalibrateData(Core.Project.AbTrack2 track, long key)
		{
			if (this.calibrateView != null && !this.calibrateView.IsDisposed)
				this.ShowCalibrateData(track, -1, key);
		}
		protected virtual void ShowCalibrateData(Core.Project.AbTrack2 track, int index, long key) { }


		public virtual bool CanExport { get { return false; } }
		/// <summary>
		/// A set uniqueName is used as it stands. Otherwise Name is used.
		/// </summary>
		public virtual string ExportName
		{
			get
			{
				return uniqueName != Configuration.UnknowUniqueName ? uniqueName : this.Name;
			}
		}
		/// <summary>
		/// By default it returns the live data list itself, and the parameters are not used.
		/// </summary>
		public virtual System.Collections.ArrayList ProcessedExportList(System.ComponentModel.BackgroundWorker backgroundWorker, object[] trackParameters, object[] staticParameters, string filename, int index)
		{
			return this.datalist;
		}
		/// <summary>
		/// By default it returns null, with text saying there are no parameters.
		/// </summary>
		public virtual object[] ExportParameter(out string text)
		{
			text = "No Parameter Setting.";
			return null;
		}
		public virtual object[] TrackExportParameter(Core.Project.AbTrack2 track, System.ComponentModel.BackgroundWorker bw)
		{
			return new object[0];
		}
		/// <summary>
		/// Keeps one export view per store. It shows a message and stops when the track fails the
		/// check. A view that already exists is shown and activated without being rebuilt for the
		/// new track or exporter.
		/// </summary>
		public void ExportView(System.Windows.Forms.Form mdiParent, Core.Project.AbTrack2 track, string exporter)
		{
			if (this.view == null || this.view.IsDisposed)
			{
				if (!Core.Export.Prepare.CheckTrack(track))
				{
					System.Windows.Forms.MessageBox.Show("Invalid Track");
					return;
				}

				object[] stackable = this.TrackExportParameter(track, null);

				this.view = new Core.Export.View(track.SurveyDatabase.GPSDB, track.SurveyDatabase.OdoDB, track.SurveyDatabase.RouteDB, track.ProjectInfo, exporter, this, stackable);
				this.view.Text = "Export " + this.ExportName;
				if (mdiParent != null)
					this.view.MdiParent = mdiParent;
			}
			this.view.Show();
			this.view.Activate();
		}
		#endregion

		/// <summary>
		/// Does nothing by default. Subclasses may override it.
		/// </summary>
		public virtual void AddImportElement(long key, string[] value, System.Collections.Generic.Dictionary<string, int> indexes)
		{
		}
	}
}
