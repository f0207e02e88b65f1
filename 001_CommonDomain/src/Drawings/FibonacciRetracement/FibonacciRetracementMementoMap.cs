/*
 * Registers how a Fibonacci retracement memento's fields are read and written under string keys
 * for persistence. The start and end points are flattened into four separate price and date keys.
 * The color is mapped as a reference and the levels as a collection.
 */
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.FibonacciRetracement
{
	public class FibonacciRetracementMementoMap : ClassMap<FibonacciRetracementMemento>
	{
		public FibonacciRetracementMementoMap()
		{
			Map(
				"InstanceId",
				m => m.InstanceId,
				(m, value) => m.InstanceId = value
			);

			Map(
				"SymbolName",
				m => m.SymbolName,
				(m, value) => m.SymbolName = value
			);

			Map(
				"LineDash",
				m => m.LineDash,
				(m, value) => m.LineDash = value
			);

			Map(
				"LineWidth",
				m => m.LineWidth,
				(m, value) => m.LineWidth = value
			);

			Map(
				"ShowPrices",
				m => m.ShowPrices,
				(m, value) => m.ShowPrices = value
			);

			// These setters write through StartPoint and EndPoint, so both point mementos must be
			// non-null before a value is stored.
			Map(
				"PriceStart",
				m => m.StartPoint.Price,
				(m, value) => m.StartPoint.Price = value
			);

			Map(
				"DateTimeStart",
				m => m.StartPoint.DateTime,
				(m, value) => m.StartPoint.DateTime = value
			);

			Map(
				"PriceEnd",
				m => m.EndPoint.Price,
				(m, value) => m.EndPoint.Price = value
			);

			Map(
				"DateTimeEnd",
				m => m.EndPoint.DateTime,
				(m, value) => m.EndPoint.DateTime = value
			);

			Map(
				"IsLocked",
				m => m.IsLocked,
				(m, value) => m.IsLocked = value
			);

			MapAsReference(
				"Color",
				m => m.Color,
				(m, value) => m.Color = value
			);

			MapAsCollection(
				"Levels",
				m => m.Levels,
				(m, value) => m.Levels = value
			);
		}
	}
}
