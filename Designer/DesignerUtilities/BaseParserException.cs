/*
 * Exceptions for parser errors that carry the row and column where parsing failed; the three
 * subclasses only set that position in their constructors and supply no message.
 */
using System;

namespace Quaretix.InShop.Designer.DesignerUtilities
{
	/// <summary>
	/// Row and Column stay zero unless a subclass constructor or a caller sets them.
	/// </summary>
	public class BaseParserException : System.Exception
	{
		private int row;
		public int Row
		{
		  get { return row; }
		  set { row = value; }
		}

		private int column;
		public int Column
		{
		  get { return column; }
		  set { column = value; }
		}
	}

	public class MissingStyleNameException : BaseParserException
	{
		public MissingStyleNameException(int row, int column)
		{
			this.Row = row;
			this.Column = column;
		}
	}

	public class MissingElementNameException : BaseParserException
	{
		public MissingElementNameException(int row, int column)
		{
			this.Row = row;
			this.Column = column;
		}
	}

	public class MissingElementValueException : BaseParserException
	{
		public MissingElementValueException(int row, int column)
		{
			this.Row = row;
			this.Column = column;
		}
	}

}
