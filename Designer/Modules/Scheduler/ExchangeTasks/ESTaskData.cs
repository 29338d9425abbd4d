/*
 * Reads a generic scheduled task's storage fields as exchange-task settings. Agenda flags are kept
 * in Str2 as upper-case names joined by underscores, the import and export flags are bits 1 and 2
 * of Num2, and the exchange mode is stored in Num3. In the numeric fields, int.MinValue means
 * unset: bit flags then read false and Mode falls back to Delta. ModeIsAll, OnlyChange and
 * WithFiles each group several modes, so callers can ask about a kind of mode without listing its
 * members.
 */
using System;
using Quaretix.InShop.Modules.Scheduler;
using Quaretix.InShop.DataConnectors;

namespace Quaretix.InShop.Designer.Modules.Scheduler.ExchangeTasks
{
    class ESTaskData : TaskBase
    {

        /// <summary>
        /// Case-insensitive substring test against the whole stored list; a null Str2 means no
        /// agenda is selected.
        /// </summary>
        private bool hasAgendString(string agendName)
        {
            if (Str2 != null)
                return Str2.ToUpper().Contains(agendName.ToUpper());
            return false;
        }

        /// <summary>
        /// Adds or removes one agenda name in the underscore-separated list and always writes the
        /// list back upper-cased. Example: with Str2 = "orders", setting CUSTOMERS to true gives
        /// "ORDERS_CUSTOMERS"; clearing ORDERS after that splits the list into ORDERS and CUSTOMERS
        /// and rebuilds it as "CUSTOMERS".
        /// </summary>
        private void setAgendString(bool value, string name)
        {
            string s = Str2 ;
            if (s == null)
                s = string.Empty;
            s = s.ToUpper();
            name = name.ToUpper();
            if (value)
            {
                if (!s.Contains(name))
                {
                    // The separator is added only between names, so a list that starts empty gets
                    // no leading underscore.
                    if (!string.IsNullOrEmpty(s))
                        s += "_";
                    s += name;
                }
            }
            else
            {
                if (s.Contains(name))
                {
                    // The list is rebuilt from whole tokens, so only a token equal to the name is
                    // dropped and the order of the others is kept.
                    string[] res = s.Split('_');
                    s = string.Empty;
                    foreach (string r in res)
                    {
                        if (r != name)
                        {
                            if (!string.IsNullOrEmpty(s))
                                s += "_";
                            s += r;
                        }
                    }
                }
            }
            Str2 = s;
        }

        /// <summary>
        /// All properties read and write the fields inherited through the base constructor; the
        /// class keeps no state of its own.
        /// </summary>
        public ESTaskData(TaskBase task) : base(task) { }

        public string ESName
        {
            get
            {
                return this.Str1;
            }
        }

        public bool Customers
        {
            get
            {
                return hasAgendString("CUSTOMERS");
            }
            set
            {
                setAgendString(value, "CUSTOMERS");
            }
        }

        public bool Orders
        {
            get
            {
                return hasAgendString("ORDERS");
            }
            set
            {
                setAgendString(value, "ORDERS");
            }
        }

        /// <summary>
        /// True for All, AllSynchronization, Update and ChangeSynchronization.
        /// </summary>
        public bool WithFiles
        {
            get
            {
                return (Mode == Mode.All) || (Mode == Mode.AllSynchronization) || (Mode == Mode.Update)
                    || (Mode == Mode.ChangeSynchronization);
            }
        }

        public bool Catalog
        {
            get
            {
                return hasAgendString("CATALOGUE");
            }
            set
            {
                setAgendString(value, "CATALOGUE");
            }
        }

        public bool Store
        {
            get
            {
                return hasAgendString("STORE");
            }
            set
            {
                setAgendString(value, "STORE");
            }
        }

        /// <summary>
        /// Import is bit 1 and Export is bit 2 of Num2, so both can be set at once (Num2 = 3).
        /// </summary>
        public bool Import
        {
            get
            {
                return getBitOption(this.Num2, 1);
            }
            set
            {
                Num2 = setBitOption(value, 1, this.Num2);
            }
        }

        public bool Export
        {
            get
            {
                return getBitOption(this.Num2, 2);
            }
            set
            {
                Num2 = setBitOption(value, 2, this.Num2);
            }
        }

        public Mode Mode
        {
            get
            {
                // An unset Num3 (int.MinValue) is reported as Delta, so a task that has never been
                // saved still has a mode.
                return (Mode)(Num3 == int.MinValue ? (int)DataConnectors.Mode.Delta : Num3);
            }
            set
            {
                Num3 = (int)value;
            }
        }

        /// <summary>
        /// Groups the full-data modes: Import, Skeleton, All and AllSynchronization.
        /// </summary>
        public bool ModeIsAll
        {
            get
            {
                return (Mode == DataConnectors.Mode.Import) || (Mode == DataConnectors.Mode.Skeleton)
                    || (Mode == DataConnectors.Mode.All) || (Mode == DataConnectors.Mode.AllSynchronization);
            }
        }

        /// <summary>
        /// Returns true only when every bit of the mask is set. Example: value 3 with mask 2 gives
        /// 3 &amp; 2 = 2, which is true. An unset value is always false.
        /// </summary>
        public static bool getBitOption(int value, int mask)
        {
            if (value == int.MinValue) return false;
            return (value & mask) == mask;
        }

        /// <summary>
        /// Starting from an unset value, the result is just the mask or 0, so the int.MinValue sign
        /// bit does not carry into the flags. Clearing works by AND with the inverted mask: old 3
        /// with mask 1 gives 3 &amp; ~1 = 2.
        /// </summary>
        public static int setBitOption(bool value, int mask, int oldValue)
        {
            if (oldValue == int.MinValue)
            {
                if (value) return mask;
                else return 0;
            }
            else
            {
                if (value)
                {
                    return oldValue | mask;
                }
                else
                {
                    int i = mask ^ -1;
                    return oldValue & i;
                }
            }
        }

        /// <summary>
        /// Groups the modes that transfer only changes: Delta, Update and ChangeSynchronization.
        /// </summary>
        public bool OnlyChange
        {
            get
            {
                return (Mode == DataConnectors.Mode.Delta) || (Mode == DataConnectors.Mode.Update)
                     || (Mode == DataConnectors.Mode.ChangeSynchronization);
            }

        }
    }
}
