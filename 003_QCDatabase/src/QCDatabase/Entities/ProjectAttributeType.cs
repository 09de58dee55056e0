/*
 * Lists six value kinds for project attributes, with String as the default zero value.
 */
using System;

namespace QCDatabase.Entities
{
	public enum ProjectAttributeType
	{
		String,
		Boolean,
		Selection,
		Integer,
		Double,
		DateTime
	}
}
