namespace DeDuplicatorUtility {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Strings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Strings() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("DeDuplicatorUtility.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Searching, please wait...
        /// </summary>
        internal static string InProcess {
            get {
                return ResourceManager.GetString("InProcess", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter the number of days as a number from 1 to 45.
        /// </summary>
        internal static string NumbersTimeErr {
            get {
                return ResourceManager.GetString("NumbersTimeErr", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The schedule can repeat at most every 45 days.
        /// </summary>
        internal static string IntervalTimeZeroErr {
            get {
                return ResourceManager.GetString("IntervalTimeZeroErr", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter the time to start at, such as 09:30 AM.
        /// </summary>
        internal static string InitialTimeErr {
            get {
                return ResourceManager.GetString("InitialTimeErr", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The time to start at is not valid.
        /// </summary>
        internal static string InvalidTime {
            get {
                return ResourceManager.GetString("InvalidTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select a folder that exists to search in.
        /// </summary>
        internal static string NoSourceFolder {
            get {
                return ResourceManager.GetString("NoSourceFolder", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please choose at least one file type.
        /// </summary>
        internal static string NoFileType {
            get {
                return ResourceManager.GetString("NoFileType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select the files to delete in the list.
        /// </summary>
        internal static string NoFileSelected {
            get {
                return ResourceManager.GetString("NoFileSelected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete the {0} selected files?
        /// </summary>
        internal static string DeleteConfirm {
            get {
                return ResourceManager.GetString("DeleteConfirm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} could not be deleted: {1}
        /// </summary>
        internal static string DeleteFailed {
            get {
                return ResourceManager.GetString("DeleteFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} duplicate files found in {1} groups.
        /// </summary>
        internal static string DuplicatesFound {
            get {
                return ResourceManager.GetString("DuplicatesFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Opens every {0} days at {1}.
        /// </summary>
        internal static string ScheduleOn {
            get {
                return ResourceManager.GetString("ScheduleOn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The schedule is off.
        /// </summary>
        internal static string ScheduleOff {
            get {
                return ResourceManager.GetString("ScheduleOff", resourceCulture);
            }
        }
    }
}
