using System;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;

namespace WallControlMessaging
{
	/// <summary>
	/// Registry APIs for setting/getting registry value.
	/// </summary>
	public class RegistryUtil
	{
		static private List<string> _monitoredKeyList = new List<string>();
		static private List<string> _pendingFlushKeyList = new List<string>();
		/// <summary>
		/// This utility is used to prevent UI freeze/response from WMI events. All calls to GetValueInKey/SetValueInKey will be postponed 
		/// until the registry monitoring callback is returned. After the monitor returns, the next trial of calling GetValueInKey/SetValueInKey 
		/// results in flush needed.
		/// </summary>
		/// <param name="folderKeyStr">Registry key name.</param>
		static public void Start_RegistryChanges(string folderKeyStr)
		{
			_monitoredKeyList.Add(folderKeyStr);
		}

		/// <summary>
		/// This utility is used to prevent UI freeze/response from WMI events. All calls to GetValueInKey/SetValueInKey will be postponed 
		/// until the registry monitoring callback is returned. After the monitor returns, the next trial of calling GetValueInKey/SetValueInKey 
		/// results in flush needed.
		/// </summary>
		/// <param name="folderKeyStr">Registry key name.</param>
		static public void Completed_RegistryChanges(string folderKeyStr)
		{
			if (_monitoredKeyList.Contains(folderKeyStr))
			{
				_monitoredKeyList.Remove(folderKeyStr);
				if (!_monitoredKeyList.Contains(folderKeyStr))
				{
					// No more monitor on the target monitor list
					if (_pendingFlushKeyList.Contains(folderKeyStr))
					{
						// Do registry flush here
						RegistryKey folderKey = Registry.CurrentUser.OpenSubKey(folderKeyStr, true);
						if (folderKey != null)
						{
							folderKey.Flush();
							folderKey.Close();
						}

						// Remove this key from the delayed flush list
						_pendingFlushKeyList.Remove(folderKeyStr);
					}
				}
			}
		}

		/// <summary>
		/// Open registry key and subkey.
		/// </summary>
		/// <param name="folderKeyStr">Registry key name.</param>
		/// <param name="currentUser">Set the folder at current user path (HKEY_CURRENT_USER) when set to true.</param>
		/// <returns>The opened registry key.</returns>
		static public RegistryKey OpenKey(string folderKeyStr, bool currentUser = true)
		{
			RegistryKey rootKey = Registry.CurrentUser;
			if (currentUser == false)
			{
				rootKey = Registry.LocalMachine;
			}

			RegistryKey folderKey = null;
			folderKeyStr = @"SOFTWARE\" + folderKeyStr;

			// Open folder. Create the folder if the folder key is not found.
			folderKey = rootKey.OpenSubKey(folderKeyStr, true);
			if (folderKey == null)
			{
				folderKey = rootKey.CreateSubKey(folderKeyStr);
			}

			return folderKey;
		}


		/// <summary>
		/// Set integer value into the specified registry key and sub-key
		/// </summary>
		/// <param name="folderKeyStr">Registry key name.</param>
		/// <param name="valueStr">Registry value name.</param>
		/// <param name="value">Value to set.</param>
		/// <param name="currentUser">Set the folder at current user path (HKEY_CURRENT_USER) when set to true.</param>
		static public void SetValueInKey(string folderKeyStr, string valueStr, int value, bool currentUser = true)
		{
			RegistryKey rootKey = Registry.CurrentUser;
			if (currentUser == false)
			{
				rootKey = Registry.LocalMachine;
			}

			RegistryKey folderKey = null;
			folderKeyStr = @"SOFTWARE\" + folderKeyStr;

			// Open folder. Create the folder if the folder key is not found.
			folderKey = rootKey.OpenSubKey(folderKeyStr, true);
			if (folderKey == null)
			{
				folderKey = rootKey.CreateSubKey(folderKeyStr);
			}

			folderKey.SetValue(valueStr, value, RegistryValueKind.DWord);
			FlushOrDelayFlush(folderKeyStr, folderKey);
			folderKey.Close();
		}

		static private void FlushOrDelayFlush(string folderKeyStr, RegistryKey folderKey)
		{
			if (_monitoredKeyList.Contains(folderKeyStr))
			{
				// Skip calling flush, and remember it for after monitoring finished
				if (!_pendingFlushKeyList.Contains(folderKeyStr))
				{
					_pendingFlushKeyList.Add(folderKeyStr);
				}
			}
			else
			{
				// No WMI monitor on this registry key, just flush
				folderKey.Flush();
			}
		}

		/// <summary>
		/// Set 64-bit integer value into the specified registry key and sub-key
		/// </summary>
		/// <param name="folderKeyStr">Registry key name.</param>
		/// <param name="valueStr">Registry value name.</param>
		/// <param name="value">Value to set.</param>
		/// <param name="currentUser">Set the folder at current user path (HKEY_CURRENT_USER) when set to true.</param>
		static public void SetValueInKey(string folderKeyStr, string valueStr, long value, bool currentUser = true)
		{
			RegistryKey rootKey = Registry.CurrentUser;
			if (currentUser == false)
			{
				rootKey = Registry.LocalMachine;
			}

			RegistryKey folderKey = null;
			folderKeyStr = @"SOFTWARE\" + folderKeyStr;

			// Open folder. Create the folder if the folder key is not found.
			folderKey = rootKey.OpenSubKey(folderKeyStr, true);
			if (folderKey == null)
			{
				folderKey = rootKey.CreateSubKey(folderKeyStr);
			}

			folderKey.SetValue(valueStr, value.ToString(), RegistryValueKind.QWord);
			FlushOrDelayFlush(folderKeyStr, folderKey);

			FlushOrDelayFlush(folderKeyStr, folderKey);
			folderKey.Close();
		}

		/// <summary>
		/// Set double-precision floating point value into the specified registry key and sub-key
		/// </summary>
		/// <param name="folderKeyStr">Registry key name.</param>
		/// <param name="valueStr">Registry value name.</param>
		/// <param name="value">Value to set.</param>
		/// <param name="currentUser">Set the folder at current user path (HKEY_CURRENT_USER) when set to true.</param>
		static public void SetValueInKey(string folderKeyStr, string valueStr, double value, bool currentUser = true)
		{
			RegistryKey rootKey = Registry.CurrentUser;
			if (currentUser == false)
			{
				rootKey = Registry.LocalMachine;
			}

			RegistryKey folderKey = null;
			folderKeyStr = @"SOFTWARE\" + folderKeyStr;

			// Open folder. Create the folder if the folder key is not found.
			folderKey = rootKey.OpenSubKey(folderKeyStr, true);
			if (folderKey == null)
			{
				folderKey = rootKey.CreateSubKey(folderKeyStr);
			}

			//we use a string to save the floating point data because the RegistryValueKind of Registry doesn't support floating point.
			folderKey.SetValue(valueStr, value.ToString(), RegistryValueKind.String);
			FlushOrDelayFlush(folderKeyStr, folderKey);

			FlushOrDelayFlush(folderKeyStr, folderKey);
			folderKey.Close();
		}

		/// <summary>
		/// Set string value into the specified registry key and sub-key.
		/// </summary>
		/// <param name="folderKeyStr">Registry key name.</param>
		/// <param name="valueStr">Registry value name.</param>
		/// <param name="value">Value to set.</param>
		/// <param name="currentUser">Set the folder at current user path (HKEY_CURRENT_USER) when set to true.</param>
		static public void SetValueInKey(string folderKeyStr, string valueStr, string value, bool currentUser = true)
		{
			RegistryKey rootKey = Registry.CurrentUser;
			if (currentUser == false)
			{
				rootKey = Registry.LocalMachine;
			}

			RegistryKey folderKey = null;
			folderKeyStr = @"SOFTWARE\" + folderKeyStr;

			// Open folder. Create the folder if the folder key is not found.
			folderKey = rootKey.OpenSubKey(folderKeyStr, true);
			if (folderKey == null)
			{
				folderKey = rootKey.CreateSubKey(folderKeyStr);
			}

			folderKey.SetValue(valueStr, value, RegistryValueKind.String);
			FlushOrDelayFlush(folderKeyStr, folderKey);

			FlushOrDelayFlush(folderKeyStr, folderKey);
			folderKey.Close();
		}

		/// <summary>
		/// Set binary value into the specified registry key and sub-key
		/// </summary>
		/// <param name="folderKeyStr">Registry key name.</param>
		/// <param name="valueStr">Registry value name.</param>
		/// <param name="value">Value to set.</param>
		/// <param name="currentUser">Set the folder at current user path (HKEY_CURRENT_USER) when set to true.</param>
		static public void SetValueInKey(string folderKeyStr, string valueStr, byte[] value, bool currentUser = true)
		{
			RegistryKey rootKey = Registry.CurrentUser;
			if (currentUser == false)
			{
				rootKey = Registry.LocalMachine;
			}

			RegistryKey folderKey = null;
			folderKeyStr = @"SOFTWARE\" + folderKeyStr;

			// Open folder. Create the folder if the folder key is not found.
			folderKey = rootKey.OpenSubKey(folderKeyStr, true);
			if (folderKey == null)
			{
				folderKey = rootKey.CreateSubKey(folderKeyStr);
			}

			folderKey.SetValue(valueStr, value, RegistryValueKind.Binary);
			FlushOrDelayFlush(folderKeyStr, folderKey);

			FlushOrDelayFlush(folderKeyStr, folderKey);
			folderKey.Close();
		}

		/// <summary>
		/// Set boolean value into the specified registry key and sub-key.  This method converts Boolean value to an int - 'true' to '1', 'false' to '0'.
		/// </summary>
		/// <param name="folderKeyStr">Registry key name.</param>
		/// <param name="valueStr">Registry value name.</param>
		/// <param name="value">Value to set.</param>
		/// <param name="currentUser">Set the folder at current user path (HKEY_CURRENT_USER) when set to true.</param>
		static public void SetValueInKey(string folderKeyStr, string valueStr, bool value, bool currentUser = true)
		{
			RegistryKey rootKey = Registry.CurrentUser;
			if (currentUser == false)
			{
				rootKey = Registry.LocalMachine;
			}

			RegistryKey folderKey = null;
			folderKeyStr = @"SOFTWARE\" + folderKeyStr;

			// Open folder. Create the folder if the folder key is not found.
			folderKey = rootKey.OpenSubKey(folderKeyStr, true);
			if (folderKey == null)
			{
				folderKey = rootKey.CreateSubKey(folderKeyStr);
			}

			folderKey.SetValue(valueStr, value, RegistryValueKind.DWord);
			FlushOrDelayFlush(folderKeyStr, folderKey);
			folderKey.Close();
		}

		/// <summary>
		/// Set a value into an arbitrary registry location that may not be "Wallcontrol"
		/// </summary>
		/// <param name="keybase">HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE</param>
		/// <param name="fullFolderKeyStr">This should be the full path to the registry key.</param>
		/// <param name="valueStr">Registry value name.</param>
		/// <param name="value">Value to set.</param>
		static public void SetValueInFullKey(string keybase, string fullFolderKeyStr, string valueStr, object value)
		{
			RegistryKey rootKey = null;

			switch(keybase)
			{
				case "HKEY_CURRENT_USER":
					rootKey = Registry.CurrentUser;
					break;
				case "HKEY_LOCAL_MACHINE":
					rootKey = Registry.LocalMachine;
					break;
				default:
					// we only support HKEY_CURRENT_USER and HKEY_LOCAL_MACHINE currently
					return;
			}

			RegistryKey folderKey = null;
			// no prepended SOFTWARE

			// Open folder. Create the folder if the folder key is not found.
			folderKey = rootKey.OpenSubKey(fullFolderKeyStr, true);
			if (folderKey == null)
			{
				folderKey = rootKey.CreateSubKey(fullFolderKeyStr);
			}

			RegistryValueKind kind = RegistryValueKind.Unknown;

			if(value.GetType() == typeof(String))
			{
				kind = RegistryValueKind.String;
			}
			else if(value.GetType() == typeof(Int32))
			{
				kind = RegistryValueKind.DWord;
			}

			folderKey.SetValue(valueStr, value, kind);
			FlushOrDelayFlush(fullFolderKeyStr, folderKey);
			folderKey.Close();
		}

		/// <summary>
		/// Get sub-key list of the specified registry key.
		/// </summary>
		/// <param name="folderKeyStr">Registry folder key name.</param>
		/// <param name="subKeyList">Output sub key list.</param>
		/// <param name="currentUser">Get the folder key at current user path (HKEY_CURRENT_USER) when set to true.</param>
		/// <returns>Returns true when successful, otherwise false.</returns>
		static public bool GetSubKeyList(string folderKeyStr, out List<string> subKeyList, bool currentUser = true)
		{
			RegistryKey rootKey = Registry.CurrentUser;
			if (currentUser == false)
			{
				rootKey = Registry.LocalMachine;
			}

			RegistryKey folderKey = null;
			subKeyList = new List<string>();
			folderKeyStr = @"SOFTWARE\" + folderKeyStr;

			// Open folder. 
			folderKey = rootKey.OpenSubKey(folderKeyStr);
			if (folderKey == null)
			{
				return false;
			}

			string[] subKeyNameStrArray = folderKey.GetSubKeyNames();
			foreach (string subKeyNameStr in subKeyNameStrArray)
			{
				subKeyList.Add(subKeyNameStr);
			}

			return true;
		}

		/// <summary>
		/// Get integer value from the specified registry key and sub-key
		/// </summary>
		/// <param name="folderKeyStr">Registry key name.</param>
		/// <param name="valueStr">Registry value name.</param>
		/// <param name="value">Returned value.</param>
		/// <param name="currentUser">Get the folder at current user path (HKEY_CURRENT_USER) when set to true.</param>
		/// <returns>Returns true when successful, otherwise false.</returns>
		static public bool GetValueInKey(string folderKeyStr, string valueStr, out int value, bool currentUser = true)
		{
			RegistryKey rootKey = Registry.CurrentUser;
			if (currentUser == false)
			{
				rootKey = Registry.LocalMachine;
			}

			RegistryKey folderKey = null;
			value = 0;
			folderKeyStr = @"SOFTWARE\" + folderKeyStr;

			// Open folder. 
			folderKey = rootKey.OpenSubKey(folderKeyStr);
			if (folderKey == null)
			{
				return false;
			}

			if (folderKey.GetValueNames().Contains(valueStr))
			{
				// Get value 
				value = (int)folderKey.GetValue(valueStr);
				folderKey.Close();
			}
			else
			{
				folderKey.Close();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Get 64-bit integer value from the specified registry key and sub-key
		/// </summary>
		/// <param name="folderKeyStr">Registry key name.</param>
		/// <param name="valueStr">Registry value name.</param>
		/// <param name="value">Returned value.</param>
		/// <param name="currentUser">Get the folder at current user path (HKEY_CURRENT_USER) when set to true.</param>
		/// <returns>Returns true when successful, otherwise false.</returns>
		static public bool GetValueInKey(string folderKeyStr, string valueStr, out long value, bool currentUser = true)
		{
			RegistryKey rootKey = Registry.CurrentUser;
			if (currentUser == false)
			{
				rootKey = Registry.LocalMachine;
			}

			RegistryKey folderKey = null;
			value = 0;
			folderKeyStr = @"SOFTWARE\" + folderKeyStr;

			// Open folder. 
			folderKey = rootKey.OpenSubKey(folderKeyStr);
			if (folderKey == null)
			{
				return false;
			}

			if (folderKey.GetValueNames().Contains(valueStr))
			{
				// Get value 
				value = (long)folderKey.GetValue(valueStr);
				folderKey.Close();
			}
			else
			{
				folderKey.Close();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Get string value from the specified registry key and sub-key
		/// </summary>
		/// <param name="folderKeyStr">Registry key name.</param>
		/// <param name="valueStr">Registry value name.</param>
		/// <param name="value">Returned value.</param>
		/// <param name="currentUser">Get the folder at current user path (HKEY_CURRENT_USER) when set to true.</param>
		/// <returns>Returns true when successful, otherwise false.</returns>
		static public bool GetValueInKey(string folderKeyStr, string valueStr, out string value, bool currentUser = true)
		{
			RegistryKey rootKey = Registry.CurrentUser;
			if (currentUser == false)
			{
				rootKey = Registry.LocalMachine;
			}

			RegistryKey folderKey = null;
			value = "";
			folderKeyStr = @"SOFTWARE\" + folderKeyStr;

			// Open folder. 
			folderKey = rootKey.OpenSubKey(folderKeyStr);
			if (folderKey == null)
			{
				return false;
			}

			if (folderKey.GetValueNames().Contains(valueStr))
			{
				// Get value 
				value = (string)folderKey.GetValue(valueStr);
				folderKey.Close();
			}
			else
			{
				folderKey.Close();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Get binary value from the specified registry key and sub-key
		/// </summary>
		/// <param name="folderKeyStr">Registry key name.</param>
		/// <param name="valueStr">Registry value name.</param>
		/// <param name="package">Returned value.</param>
		/// <param name="currentUser">Get the folder at current user path (HKEY_CURRENT_USER) when set to true.</param>
		/// <returns>Returns true when successful, otherwise false.</returns>
		static public bool GetValueInKey(string folderKeyStr, string valueStr, out byte[] package, bool currentUser = true)
		{
			RegistryKey rootKey = Registry.CurrentUser;
			if (currentUser == false)
			{
				rootKey = Registry.LocalMachine;
			}

			RegistryKey folderKey = null;
			package = new byte[0];
			folderKeyStr = @"SOFTWARE\" + folderKeyStr;

			// Open folder. 
			folderKey = rootKey.OpenSubKey(folderKeyStr);
			if (folderKey == null)
			{
				return false;
			}

			if (folderKey.GetValueNames().Contains(valueStr))
			{
				// Get value 
				package = (byte[])folderKey.GetValue(valueStr);
				folderKey.Close();
			}
			else
			{
				folderKey.Close();
				return false;
			}

			return true;
		}


		/// <summary>
		/// Get double-precision floating point value from the specified registry key and sub-key.
		/// </summary>
		/// <param name="folderKeyStr">Registry key name</param>
		/// <param name="valueStr">Registry value name.</param>
		/// <param name="value">Returned value.</param>
		/// <param name="currentUser">Get the folder at current user path (HKEY_CURRENT_USER) when set to true.</param>
		static public bool GetValueInKey(string folderKeyStr, string valueStr, out double value, bool currentUser = true)
		{
			RegistryKey rootKey = Registry.CurrentUser;
			if (currentUser == false)
			{
				rootKey = Registry.LocalMachine;
			}

			RegistryKey folderKey = null;
			value = 0;
			folderKeyStr = @"SOFTWARE\" + folderKeyStr;

			// Open folder. 
			folderKey = rootKey.OpenSubKey(folderKeyStr);
			if (folderKey == null)
			{
				return false;
			}

			//we use a string to save the floating point data because the RegistryValueKind of Registry doesn't support floating point.
			bool found = folderKey.GetValueNames().Contains(valueStr) && double.TryParse((string)folderKey.GetValue(valueStr), out value);
			folderKey.Close();
			return found;
		}

		static public bool GetValueInKey(string folderKeyStr, string valueStr, out bool value, bool currentUser = true)
		{
			RegistryKey rootKey = Registry.CurrentUser;
			if (currentUser == false)
			{
				rootKey = Registry.LocalMachine;
			}

			RegistryKey folderKey = null;
			value = false;
			folderKeyStr = @"SOFTWARE\" + folderKeyStr;

			// Open folder. 
			folderKey = rootKey.OpenSubKey(folderKeyStr);
			if (folderKey == null)
			{
				return false;
			}

			if (folderKey.GetValueNames().Contains(valueStr))
			{
				// Get value 
				value = Convert.ToBoolean(folderKey.GetValue(valueStr));
				folderKey.Close();
			}
			else
			{
				folderKey.Close();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Remove this value from the specified value key.
		/// </summary>
		/// <param name="folderKeyStr">Registry key name.</param>
		/// <param name="valueStr">Registry value name.</param>
		static public void RemoveValueInKey(string folderKeyStr, string valueStr, bool currentUser = true)
		{
			RegistryKey rootKey = Registry.CurrentUser;
			if (currentUser == false)
			{
				rootKey = Registry.LocalMachine;
			}

			RegistryKey folderKey = null;
			folderKeyStr = @"SOFTWARE\" + folderKeyStr;

			// Open folder. 
			folderKey = rootKey.OpenSubKey(folderKeyStr, true);
			if (folderKey == null)
			{
				return;
			}

			if (folderKey.GetValueNames().Contains(valueStr))
			{
				// Remove value key
				folderKey.DeleteValue(valueStr);
			}
			else
			{
				return;
			}
		}

		/// <summary>
		/// Remove this key with sub-key tree.
		/// </summary>
		/// <param name="folderKeyStr">Registry key name.</param>
		/// <param name="subKeyStr">Sub-key name to remove.</param>
		static public void RemoveKey(string folderKeyStr, string subKeyStr, bool currentUser = true)
		{
			RegistryKey rootKey = Registry.CurrentUser;
			if (currentUser == false)
			{
				rootKey = Registry.LocalMachine;
			}

			RegistryKey folderKey = null;
			folderKeyStr = @"SOFTWARE\" + folderKeyStr;

			// Open folder. 
			folderKey = rootKey.OpenSubKey(folderKeyStr, true);
			if (folderKey == null)
			{
				return;
			}

			if (folderKey.GetSubKeyNames().Contains(subKeyStr))
			{
				// Remove sub-key tree
				folderKey.DeleteSubKeyTree(subKeyStr);
			}
		}

		static public String[] GetValueListInKey(string folderKeyStr, bool currentUser = true)
		{
			RegistryKey rootKey = Registry.CurrentUser;
			if (currentUser == false)
			{
				rootKey = Registry.LocalMachine;
			}

			RegistryKey folderKey = null;
			folderKeyStr = @"SOFTWARE\" + folderKeyStr;

			//  Open folder. 
			folderKey = rootKey.OpenSubKey(folderKeyStr);
			if (folderKey == null)
			{
				return new String[] { };
			}

			return folderKey.GetValueNames();
		}
	}
}
