namespace JalnoFen.Tuneup.Common.RegistryCleaner
{
    using System;
    using System.Security;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using Microsoft.Win32;

    /// <summary>
    /// Takes a registry key over for the current user, so that a delete the key's access list
    /// refused can be tried again: ownership first, then an access rule. Both go through the
    /// framework's registry access-control classes and return false when the system refuses
    /// (access denied, or a platform without registry access lists).
    /// </summary>
    public class cSecurity
    {
        /// <summary>
        /// The hives, with the members and numbers of cLightning.ROOT_KEY.
        /// </summary>
        public enum ROOT_KEY : uint
        {
            HKEY_CLASSES_ROOT = 0x80000000,
            HKEY_CURRENT_USER = 0x80000001,
            HKEY_LOCAL_MACHINE = 0x80000002,
            HKEY_USERS = 0x80000003,
            HKEY_CURRENT_CONFIG = 0x80000005
        }

        /// <summary>
        /// Name formats of Windows' GetUserNameEx, numbered as there.
        /// </summary>
        public enum EXTENDED_NAME_FORMAT
        {
            NameSamCompatible = 2
        }

        /// <summary>
        /// Securable object kinds, numbered as Windows' SE_OBJECT_TYPE.
        /// </summary>
        public enum SE_OBJECT_TYPE
        {
            SE_REGISTRY_KEY = 4
        }

        /// <summary>
        /// Registry rights; full control is KEY_ALL_ACCESS, the number of RegistryRights.FullControl.
        /// </summary>
        public enum eRegistryAccess
        {
            Registry_Full_Control = 0xF003F
        }

        /// <summary>
        /// Kind of access rule, numbered as AccessControlType.
        /// </summary>
        public enum eAccessType
        {
            Access_Allowed = 0
        }

        /// <summary>
        /// How a rule reaches subkeys, numbered as ACE flags: CONTAINER_INHERIT_ACE (2) for every
        /// subkey below, and with NO_PROPAGATE_INHERIT_ACE (4) added for the direct subkeys only.
        /// </summary>
        public enum eInheritenceFlags
        {
            Container_Inherit = 2,
            Child_Inherit_Level = 6
        }

        /// <summary>
        /// The current user's name.
        /// </summary>
        public string UserName()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// The current user's name as DOMAIN\user (the only format asked for).
        /// </summary>
        public string UserName(EXTENDED_NAME_FORMAT format)
        {
            return Environment.UserDomainName + "\\" + Environment.UserName;
        }

        /// <summary>
        /// Makes the current user the owner of a registry key given as "HIVE_NAME\sub\key" (a ROOT_KEY
        /// name, then the subkey). True when the new owner was written.
        /// </summary>
        public bool ChangeObjectOwnership(string path, SE_OBJECT_TYPE type)
        {
            int cut = path.IndexOf('\\');
            ROOT_KEY root = (ROOT_KEY)Enum.Parse(typeof(ROOT_KEY), cut < 0 ? path : path.Substring(0, cut));
            string subKey = cut < 0 ? string.Empty : path.Substring(cut + 1);
            return Rewrite(root, subKey, RegistryRights.TakeOwnership, AccessControlSections.Owner,
                security => security.SetOwner(new NTAccount(UserName(EXTENDED_NAME_FORMAT.NameSamCompatible))));
        }

        /// <summary>
        /// Adds an access rule for user on root\subKey. True when the rule was written.
        /// </summary>
        public bool ChangeKeyPermissions(ROOT_KEY root, string subKey, string user, eRegistryAccess access, eAccessType type, eInheritenceFlags flags)
        {
            PropagationFlags propagation = ((int)flags & 4) != 0 ? PropagationFlags.NoPropagateInherit : PropagationFlags.None;
            RegistryAccessRule rule = new RegistryAccessRule(user, (RegistryRights)access, InheritanceFlags.ContainerInherit, propagation, (AccessControlType)type);
            return Rewrite(root, subKey, RegistryRights.ChangePermissions, AccessControlSections.Access, security => security.AddAccessRule(rule));
        }

        /// <summary>
        /// Reads one section of the key's security, changes it and writes it back. False when the
        /// key is missing or the system refuses.
        /// </summary>
        private static bool Rewrite(ROOT_KEY root, string subKey, RegistryRights rights, AccessControlSections section, Action<RegistrySecurity> change)
        {
            try
            {
                using (RegistryKey key = cLightning.Hive((cLightning.ROOT_KEY)root).OpenSubKey(subKey, RegistryKeyPermissionCheck.ReadWriteSubTree, rights | RegistryRights.ReadPermissions))
                {
                    if (key == null)
                    {
                        return false;
                    }
                    RegistrySecurity security = key.GetAccessControl(section);
                    change(security);
                    key.SetAccessControl(security);
                    return true;
                }
            }
            catch (SecurityException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (PlatformNotSupportedException)
            {
                // Mono's emulated registry keeps no access lists.
                return false;
            }
        }
    }
}
