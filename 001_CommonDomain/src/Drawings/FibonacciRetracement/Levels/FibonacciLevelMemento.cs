/*
 * Stores one level's state, and each new instance receives a fresh random identifier.
 */
using System;

namespace Common.Domain.Drawings.FibonacciRetracement.Levels
{
	public class FibonacciLevelMemento
	{
		public Guid InstanceId { get; set; } = Guid.NewGuid();
		public bool IsDisplayed { get; set; }
		public double Percentage { get; set; }
	}
}
