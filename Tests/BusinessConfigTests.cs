/*
 * Checks the business-layer configuration classes that are built from XML nodes: a selected table
 * turns the mapped columns of a BusinessObjectConfig into a field list, loading reads both
 * attributes and child elements, and an offered order-by constraint becomes SQL text. Each test
 * gets its XML through Node, which parses a string and returns the root element.
 */
using System.Xml;
using Quaretix.InShop.BusinessLayer.BusinessConfig;
using Xunit;

namespace Tests
{
    public class BusinessConfigTests
    {
        [Fact]
        public void SelectedTableGeneratesAliasedPrefixedFields()
        {
            BusinessObjectConfig config = new BusinessObjectConfig();
            config.MappedColumns.Add(new MappedColumn(Node("<column Name='Name' IsPrimaryKey='true' />")));
            // The first column gives its values as attributes and this one as a child element, so
            // both loading styles feed the same config.
            config.MappedColumns.Add(new MappedColumn(Node("<column><Name>Price</Name></column>")));

            SelectedTable table = new SelectedTable(Node("<table TableAlias='z' Prefix='p' />"));
            Assert.Equal("[z].[Name] as p_Name,\n[z].[Price] as p_Price", table.GenerateFields(config));
            Assert.True(config.MappedColumns[0].IsPrimaryKey);

            // A table built without a node has no alias or prefix, so the bare bracketed name is
            // aliased to itself.
            Assert.Equal("[Name] as Name", new SelectedTable().GenerateFields(First(config)));
            Assert.Equal(string.Empty, table.GenerateFields(new BusinessObjectConfig()));
        }

        [Fact]
        public void LoadFromNodeReadsAttributesThenElementsAndRefusesBadValues()
        {
            // Prefix is given both ways and the element's "q" wins, so elements are read after
            // attributes; the unknown attribute raises no error.
            SelectedTable table = new SelectedTable(Node("<table Prefix='p' TableAlias='z' Unknown='x'><Prefix>q</Prefix></table>"));
            Assert.Equal("q", table.Prefix);
            Assert.Equal("z", table.TableAlias);

            // A flag value that does not parse as a boolean makes the constructor throw; any
            // exception type passes.
            Assert.ThrowsAny<System.Exception>(() => new MappedColumn(Node("<column IsIdentity='maybe' />")));
        }

        [Fact]
        public void OrderByConstraintSortsAscendingUnlessDesc()
        {
            AvalaibleOrderByConstraint offered = new AvalaibleOrderByConstraint(Node("<order Constraint='ProductPrice' SqlExpression='Price' />"));
            OrderByConstraint order = new OrderByConstraint(offered);
            Assert.Equal("Price", order.ToStoreProcSql());
            Assert.Equal("ProductPrice", order.Constraint);
            order.IsDesc = true;
            Assert.Equal("Price DESC", order.ToStoreProcSql());
        }

        static BusinessObjectConfig First(BusinessObjectConfig config)
        {
            BusinessObjectConfig first = new BusinessObjectConfig();
            first.MappedColumns.Add(config.MappedColumns[0]);
            return first;
        }

        static XmlNode Node(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return document.DocumentElement;
        }
    }
}
