/*
 * Lists six edit field kinds, from Bool at zero to Date at five.
 */
using System;

namespace QCDatabase
{
	public enum FieldEditAttributeType
	{
		Bool,
		String,
		MultiLine,
		CalcField,
		DropDown,
		Date
	}
}
