using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Globalization;

using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.Codebooks
{
    /// <summary>
    /// How a filter level joins its conditions; the Not forms negate the level as a whole.
    /// </summary>
    public enum EnumLogicalOperator
    {
        and,
        andNot,
        or,
        orNot
    }

    /// <summary>
    /// How a condition compares the constraint with its value.
    /// </summary>
    public enum EnumSearchOperator
    {
        contain,
        corresponds,
        different,
        equal,
        greater,
        greaterOrEqual,
        less,
        lessOrEqual,
        notContain,
        notCorrespond,
        insideLastXDays,
        outsideLastXDays
    }

    /// <summary>
    /// A constraint of the business configuration that a condition compares, with the type of
    /// its values.
    /// </summary>
    public class Constraint
    {
        private string constraintName;
        private Type dataType = typeof(string);

        public string ConstraintName
        {
            get { return constraintName; }
            set { constraintName = value; }
        }

        public Type DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }
    }

    /// <summary>
    /// One condition of a filter level.
    /// </summary>
    public class SelectCondition
    {
        private Constraint constraint;
        private EnumSearchOperator searchOperator;
        private object value;

        public Constraint Constraint
        {
            get { return constraint; }
            set { constraint = value; }
        }

        public EnumSearchOperator SearchOperator
        {
            get { return searchOperator; }
            set { searchOperator = value; }
        }

        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }

    /// <summary>
    /// A level of a filter: its conditions joined by the logical operator, and its child levels.
    /// </summary>
    public class FilterLevel
    {
        private EnumLogicalOperator logicalOperator = EnumLogicalOperator.and;
        private readonly BindingList<SelectCondition> selectConditions = new BindingList<SelectCondition>();
        private readonly BindingList<FilterLevel> childLevels = new BindingList<FilterLevel>();

        public EnumLogicalOperator LogicalOperator
        {
            get { return logicalOperator; }
            set { logicalOperator = value; }
        }

        public BindingList<SelectCondition> SelectConditions
        {
            get { return selectConditions; }
        }

        public BindingList<FilterLevel> ChildLevels
        {
            get { return childLevels; }
        }
    }

    /// <summary>
    /// A filter of a codebook's data, saved in the database (table DSG_Filters) or built in code.
    /// </summary>
    public class Filter
    {
        private int id;
        private string name;
        private int accountID;
        private readonly BindingList<FilterLevel> levels = new BindingList<FilterLevel>();

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The account the filter belongs to; 0 for everyone's filters and those built in code.
        /// </summary>
        public int AccountID
        {
            get { return accountID; }
            set { accountID = value; }
        }

        public BindingList<FilterLevel> Levels
        {
            get { return levels; }
        }
    }

    /// <summary>
    /// A filter offered in the filter bar's menu of fast filters, under its shown name.
    /// </summary>
    public class FastFilter
    {
        private readonly Filter filter;
        private readonly string name;

        public FastFilter(Filter filter, string name)
        {
            this.filter = filter;
            this.name = name;
        }

        public Filter Filter
        {
            get { return filter; }
        }

        public string Name
        {
            get { return name; }
        }
    }

    /// <summary>
    /// A time span, both ends included.
    /// </summary>
    public class Period
    {
        public DateTime from;
        public DateTime to;

        public Period(DateTime from, DateTime to)
        {
            this.from = from;
            this.to = to;
        }
    }

    /// <summary>
    /// Reads the saved filters of the modules: tables DSG_Filters, DSG_FilterLevels and
    /// DSG_FilterConditions; the type of a condition's value comes from DSG_ModuleConstraints.
    /// A module sees everyone's filters (account 0) and those of the session's account.
    /// </summary>
    public class FilterManager
    {
        private readonly DesignerInfrastructure infrastructure;

        public FilterManager(DesignerInfrastructure infrastructure)
        {
            this.infrastructure = infrastructure;
        }

        /// <summary>
        /// The module's filters, other than fast filters, by name; ID, Name and AccountID only.
        /// </summary>
        public List<Filter> GetFilters(Guid moduleID)
        {
            return ReadFilters(moduleID, false);
        }

        /// <summary>
        /// The module's fast filters, by name; ID, Name and AccountID only.
        /// </summary>
        public List<Filter> GetFastFilters(Guid moduleID)
        {
            return ReadFilters(moduleID, true);
        }

        /// <summary>
        /// The whole filter: its levels with their conditions and child levels. Null when no
        /// filter has the id.
        /// </summary>
        public Filter GetFilter(int id)
        {
            Filter filter = null;
            using (DbDataReader reader = infrastructure.DbEngine.ExecuteReader(CommandType.Text,
                "SELECT IDFilter, Name, IDAccount FROM DSG_Filters WHERE IDFilter = @p0", id))
            {
                if (reader.Read())
                {
                    filter = new Filter();
                    filter.ID = reader.GetInt32(0);
                    filter.Name = reader.GetString(1);
                    filter.AccountID = reader.GetInt32(2);
                }
            }
            if (filter == null) return null;

            // The levels by id, and which level each one hangs under (0 for the filter itself).
            Dictionary<int, FilterLevel> levels = new Dictionary<int, FilterLevel>();
            List<KeyValuePair<int, int>> parents = new List<KeyValuePair<int, int>>();
            using (DbDataReader reader = infrastructure.DbEngine.ExecuteReader(CommandType.Text,
                "SELECT IDFilterLevel, IDParentLevel, LogicalOperator FROM DSG_FilterLevels WHERE IDFilter = @p0 ORDER BY Position, IDFilterLevel", id))
            {
                while (reader.Read())
                {
                    FilterLevel level = new FilterLevel();
                    level.LogicalOperator = (EnumLogicalOperator)Enum.Parse(typeof(EnumLogicalOperator), reader.GetString(2));
                    levels[reader.GetInt32(0)] = level;
                    parents.Add(new KeyValuePair<int, int>(reader.GetInt32(0), reader.IsDBNull(1) ? 0 : reader.GetInt32(1)));
                }
            }
            foreach (KeyValuePair<int, int> pair in parents)
            {
                if (pair.Value == 0)
                    filter.Levels.Add(levels[pair.Key]);
                else
                    levels[pair.Value].ChildLevels.Add(levels[pair.Key]);
            }

            using (DbDataReader reader = infrastructure.DbEngine.ExecuteReader(CommandType.Text,
                "SELECT c.IDFilterLevel, c.ConstraintName, c.SearchOperator, c.Value, mc.DataType " +
                "FROM DSG_FilterConditions c " +
                "JOIN DSG_FilterLevels l ON l.IDFilterLevel = c.IDFilterLevel " +
                "JOIN DSG_Filters f ON f.IDFilter = l.IDFilter " +
                "LEFT JOIN DSG_ModuleConstraints mc ON mc.ModuleID = f.ModuleID AND mc.ConstraintName = c.ConstraintName " +
                "WHERE l.IDFilter = @p0 ORDER BY c.Position, c.IDFilterCondition", id))
            {
                while (reader.Read())
                {
                    SelectCondition condition = new SelectCondition();
                    condition.Constraint = new Constraint();
                    condition.Constraint.ConstraintName = reader.GetString(1);
                    if (!reader.IsDBNull(4))
                        condition.Constraint.DataType = Type.GetType(reader.GetString(4), true);
                    condition.SearchOperator = (EnumSearchOperator)Enum.Parse(typeof(EnumSearchOperator), reader.GetString(2));
                    condition.Value = reader.IsDBNull(3) ? null : ConvertValue(reader.GetString(3), condition);
                    levels[reader.GetInt32(0)].SelectConditions.Add(condition);
                }
            }
            return filter;
        }

        private List<Filter> ReadFilters(Guid moduleID, bool fastFilters)
        {
            List<Filter> result = new List<Filter>();
            using (DbDataReader reader = infrastructure.DbEngine.ExecuteReader(CommandType.Text,
                "SELECT IDFilter, Name, IDAccount FROM DSG_Filters WHERE ModuleID = @p0 AND IsFastFilter = @p1 " +
                "AND (IDAccount = 0 OR IDAccount = @p2) ORDER BY Name",
                moduleID.ToString(), fastFilters, infrastructure.BusinessCore.UserSession.IDAccount))
            {
                while (reader.Read())
                {
                    Filter filter = new Filter();
                    filter.ID = reader.GetInt32(0);
                    filter.Name = reader.GetString(1);
                    filter.AccountID = reader.GetInt32(2);
                    result.Add(filter);
                }
            }
            return result;
        }

        /// <summary>
        /// The stored text as the constraint's type; the last-X-days operators take a number of
        /// days (double).
        /// </summary>
        private static object ConvertValue(string text, SelectCondition condition)
        {
            if (condition.SearchOperator == EnumSearchOperator.insideLastXDays || condition.SearchOperator == EnumSearchOperator.outsideLastXDays)
                return double.Parse(text, CultureInfo.InvariantCulture);
            return Convert.ChangeType(text, condition.Constraint.DataType, CultureInfo.InvariantCulture);
        }
    }
}
