using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// One table of text cells: a header row of column names, then rows. Begin/Next walk the rows and
/// GetData reads a cell of the current row by column name. An empty cell reads as the type's
/// default (0, false, ""); booleans are "1"/"0" or "true"/"false".
/// </summary>
public class fcDataSheet
{
	public string _name = string.Empty;
	Dictionary<string, int> _columns = new Dictionary<string, int>();
	List<string[]> _rows = new List<string[]>();
	int _row = -1;

	public fcDataSheet(string name, string[] header)
	{
		_name = name;
		for (int index = 0; index < header.Length; index++)
		{
			_columns[header[index].Trim()] = index;
		}
	}

	public void AddRow(string[] cells)
	{
		_rows.Add(cells);
	}

	public void Begin()
	{
		_row = -1;
	}

	public bool Next()
	{
		_row++;
		return _row < _rows.Count;
	}

	/// <summary>
	/// False when the column is absent or the cell does not parse as T. is_trans marks a text-key
	/// column; it reads like any string column.
	/// </summary>
	public bool GetData<T>(string column, ref T value, bool is_trans = false)
	{
		int index;
		if (_row < 0 || _row >= _rows.Count || _columns.TryGetValue(column, out index) == false)
			return false;

		string[] cells = _rows[_row];
		string cell = index < cells.Length ? cells[index].Trim() : string.Empty;
		Type type = typeof(T);

		if (type == typeof(string))
		{
			value = (T)(object)cell;
			return true;
		}

		if (cell.Length == 0)
		{
			value = default(T);
			return true;
		}

		try
		{
			if (type == typeof(bool))
				value = (T)(object)(cell == "1" || string.Compare(cell, "true", StringComparison.OrdinalIgnoreCase) == 0);
			else if (type.IsEnum)
				value = (T)Enum.Parse(type, cell, true);
			else
				value = (T)Convert.ChangeType(cell, type, CultureInfo.InvariantCulture);
		}
		catch (Exception)
		{
			return false;
		}
		return true;
	}
}
