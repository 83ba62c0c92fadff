using System;

namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// Arguments used with KeysRequiredEvent
	/// </summary>
	/// <remarks>The <see cref="ZipFile.KeysRequired"/> event is raised when a suitable key is required.</remarks>
	public class KeysRequiredEventArgs : EventArgs
	{
		/// <summary>
		/// Initialise a new instance of <see cref = "KeysRequiredEventArgs"></see>
		/// </summary>
		/// <param name="name">The name of the file for which keys are required.</param>
		/// <seealso cref="Key"></seealso>
		public KeysRequiredEventArgs(string name)
		{
			// Key stays null until a handler sets it.
			fileName = name;
		}
		
		/// <summary>
		/// Initialise a new instance of <see cref = "KeysRequiredEventArgs"></see>
		/// </summary>
		/// <param name="name">The name of the file for which keys are required.</param>
		/// <param name="keyValue"></param>
		/// <seealso cref="Key"></seealso>
		public KeysRequiredEventArgs(string name, byte[] keyValue)
		{
			fileName = name;
			key = keyValue;
		}
		
		/// <summary>
		/// Get the name of the file for which keys are required.
		/// </summary>
		public string FileName
		{
			get {
				return fileName;
			}
		}
		
		/// <summary>
		/// Get or set the key value
		/// </summary>
		public byte[] Key
		{
			get {
				return key;			
			}

			set {
				key = value;
			}
		}

		string    fileName;
		byte[]      key;
	}

}
