/*
 * Decides whether this machine is registered by comparing a code stored under HKEY_CURRENT_USER
 * with one derived from the system disk's serial number. jiQiMa reads the serial through WMI,
 * preferring the physical drive that holds the running Windows installation and falling back to
 * the first physical medium, then hashes it with GetMd5Str. JiaMi sorts that hash's characters,
 * picks 16 of them at the positions in bxInit.SortDict, and hashes the result again in upper case.
 * ZcYn creates the registry key with an empty value when it is missing, and SetReg stores a code
 * for the next ZcYn call to check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Management;
using System.Text.RegularExpressions;

namespace Aldero
{
    class Zc
    {
        #region 注册函数

        const string regTxt = @"SOFTWARE\IxvaLixSheBao";
        const string codeName = "zcm";
        /// <summary>
        /// 读取电脑盘硬盘序列
        /// </summary>
        /// <returns></returns>
        public static string GetDDSerialNumber()
        {
            // Only the first Win32_PhysicalMedia instance returned by WMI is used. With no
            // instances the result is null, and a null SerialNumber makes ToString throw.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
            string diskID = null;
            foreach (ManagementObject mo in searcher.Get())
            {
                diskID = mo["SerialNumber"].ToString().Trim();
                break;
            }
            return diskID;
        }
        /// <summary>
        /// 读取电脑盘硬盘序列
        /// </summary>
        /// <returns></returns>
        public static string GetDD()
        {
            string diskID = "";
            // Returns the DeviceID of the first Win32_DiskDrive, which is a device path rather
            // than a serial number, or "" when there is none.
            ManagementClass McAnotherPhysicalMedia = new ManagementClass("Win32_DiskDrive");
            ManagementObjectCollection blocks = McAnotherPhysicalMedia.GetInstances();
            foreach (ManagementObject block in blocks)
            {
                diskID = (string)block.Properties["DeviceID"].Value;
                break;
            }
            return diskID;
        }
        /// <summary>
        /// 读取电脑盘硬盘序列
        /// </summary>
        /// <returns></returns>
        public static string GetDDNumber()
        {
            string diskID = "";
            try
            {


                ManagementClass McAnotherPhysicalMedia = new ManagementClass("Win32_PhysicalMedia");
                ManagementObjectCollection blocks = McAnotherPhysicalMedia.GetInstances();
                Dictionary<string, string> dict = new Dictionary<string, string>();
                foreach (ManagementObject block in blocks)
                {
                    // Tags are lower-cased so they can be matched against the physicaldrive
                    // pattern below. A missing serial becomes "". A duplicate Tag makes Add throw,
                    // and the outer catch turns that into "".
                    string Tag = block.Properties["Tag"].Value.ToString().ToLower().Trim();
                    string serial = (string)block.Properties["SerialNumber"].Value;
                    if (serial == null)
                        serial = string.Empty;
                    serial = serial.Trim();
                    dict.Add(Tag, serial);
                }
                McAnotherPhysicalMedia = new ManagementClass("Win32_OperatingSystem");
                blocks = McAnotherPhysicalMedia.GetInstances();
                string currentSysRunDisk = string.Empty;
                foreach (ManagementObject block in blocks)
                {
                    // Win32_OperatingSystem.Name ends with the boot partition's device path, and
                    // this regex extracts its harddiskN part, e.g. harddisk0.
                    currentSysRunDisk = Regex.Match(block.Properties["Name"].Value.ToString().ToLower(), "harddisk\\d+").Value;
                }
                // The trailing digits of that match select the physicaldrive tag with the same
                // number, e.g. harddisk0 matches physicaldrive0. IsMatch is a substring test, so
                // physicaldrive1 also matches physicaldrive10, and the first match in dictionary
                // order wins. If no number was found, the pattern is just physicaldrive and the
                // first tag is taken.
                var ds = dict.Where(x => Regex.IsMatch(x.Key, "physicaldrive" + Regex.Match(currentSysRunDisk, @"\d+$").Value));
                if (ds.Any())
                {
                    diskID = ds.ElementAt(0).Value;
                }
            }
            catch (Exception)
            {
            }
            // "" is returned when no drive matched or any step threw, which makes jiQiMa fall back
            // to GetDDSerialNumber.
            return diskID;
        }
        /// <summary>
        /// 判断是否注册过
        /// </summary>
        /// <returns></returns>
        public static bool ZcYn()
        {
            // Creating the key first lets GetReg find it. A machine with no stored code compares
            // the derived code against "", so the check fails.
            if (!RegYn())
            {
                CreateReg();
            }
            string zcrhm = GetReg();
            string jRhm = JiaMi(jiQiMa());
            return (zcrhm == jRhm);
        }
        /// <summary>
        /// 取得机器码
        /// </summary>
        /// <returns></returns>
        public static string jiQiMa()
        {
            string jqm = GetDDNumber();
            if (jqm == "")
                jqm = GetDDSerialNumber();
            // GetMd5Str keeps 8 of the 16 hash bytes, so the machine code is 16 lowercase hex
            // characters.
            string jqm1 = GetMd5Str(jqm);

            return jqm1;
        }
        /// <summary>
        /// 根据机器码进行加密
        /// </summary>
        /// <returns></returns>
        public static string JiaMi(string txt)
        {
            // txt needs at least 16 characters, and bxInit.SortDict[0] through SortDict[15] must
            // be valid indexes into it. Sorting first makes the result depend only on which
            // characters occur, not on their order.
            int num = 16;
            var zfs = txt.OrderBy(c => c).ToArray();
            string result = "";
            for (int i = 0; i < num; i++)
            {
                result += zfs[bxInit.SortDict[i]];
            }
            // The picked characters are hashed again and upper-cased, so the expected code is 16
            // uppercase hex characters. The comparison in ZcYn is case-sensitive.
            result = GetMd5Str(result).ToUpper();
            return result;
        }
        /// <summary>
        /// 创建注册表
        /// </summary>
        public static void CreateReg()
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser;
            Microsoft.Win32.RegistryKey RootKey;
            // CreateSubKey also opens the key if it already exists, and in either case the value
            // is reset to "".
            RootKey = key.CreateSubKey(regTxt);
            RootKey.SetValue(codeName, "", Microsoft.Win32.RegistryValueKind.String);
            key.Close();
            RootKey.Close();
        }
        /// <summary>
        /// 读取注册表的注册码
        /// </summary>
        public static string GetReg()
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser;
            // The key is opened writable so a missing value can be created as "". A missing key
            // leaves the result "".
            Microsoft.Win32.RegistryKey keyEqu = key.OpenSubKey(regTxt, true);
            string zcm = "";
            if (keyEqu != null)
            {
                if (keyEqu.GetValue(codeName) == null)
                {
                    keyEqu.SetValue("zcm", "", Microsoft.Win32.RegistryValueKind.String);
                }
                else
                {
                    zcm = keyEqu.GetValue(codeName).ToString();
                }
            }
            key.Close();
            return zcm;
        }
        /// <summary>
        /// 设置注册表的注册码
        /// </summary>
        public static void SetReg(string code)
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser;
            // OpenSubKey returns null when the key is absent, so ZcYn or CreateReg must have
            // created it before this runs.
            Microsoft.Win32.RegistryKey keyEqu = key.OpenSubKey(regTxt, true);
            keyEqu.SetValue(codeName, code, Microsoft.Win32.RegistryValueKind.String);
            key.Close();
            keyEqu.Close();
        }
        /// <summary>
        /// 判断注册表是否存在
        /// </summary>
        /// <returns></returns>
        public static bool RegYn()
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser;
            Microsoft.Win32.RegistryKey keyEqu = key.OpenSubKey(regTxt, false);
            if (keyEqu == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 给一个字符串进行MD5加密
        /// </summary>
        /// <param name="ConvertString">待加密字符串</param>
        /// <returns>加密后的字符串</returns>
        public static string GetMd5Str(string ConvertString)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // ToString with offset 4 and length 8 formats hash bytes 4 to 11 as dash-separated
            // hex, so removing the dashes and lower-casing leaves 16 hex characters.
            // Encoding.Default makes the input bytes depend on the system's ANSI code page.
            string t2 = System.BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(ConvertString)), 4, 8);
            t2 = t2.Replace("-", "");
            t2 = t2.ToLower();
            return t2;
        }

        #endregion
    }
}
