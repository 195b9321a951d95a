/*
 * Maps each key to a file of the same name inside one directory. It supplies the read, write and
 * delete side of the cache, leaving the clock and serialization to subclasses.
 */
using System.IO;

namespace Cysanor.Cache {
	public abstract class AbstractFileCache : AbstractCache<string> {

		private readonly string _directory;

		/// <summary>
		/// With skipDirectoryCheck true, a missing directory only surfaces when a file stream is
		/// opened.
		/// </summary>
		public AbstractFileCache (string directory, bool skipDirectoryCheck = false) {
			if(skipDirectoryCheck == false && Directory.Exists(directory) == false) {
				throw new System.InvalidOperationException(string.Format("Directory Not Found : {0}", directory));
			}

			_directory = directory;
		}

		private string _getFilePath (string key) {
			return Path.Combine(_directory, key);
		}
	
		protected sealed override Stream _instantiateReadStream (string key) {
			string filePath = _getFilePath(key);
			if(File.Exists(filePath) == true) {
				return new FileStream(filePath, FileMode.Open);
			}

			return null;
		}

		/// <summary>
		/// FileMode.Create replaces any existing file, so each Set overwrites the previous entry
		/// for that key.
		/// </summary>
		protected sealed override Stream _instantiateWriteStream (string key) {
			return new FileStream(_getFilePath(key), FileMode.Create);
		}

		public override bool Clear (string key) {
			string filePath = _getFilePath(key);
			if(File.Exists(filePath) == true) {
				File.Delete(filePath);
				return true;
			}

			return false;
		}
	}
}
