namespace Common.Domain.Drawings.FibonacciRetracement
{
    public static class RotationDirectionExtensions
    {
        /// <summary>
        /// Turns the box spanned by the two points a quarter turn: clockwise exchanges the
        /// prices, counter-clockwise the times. The points keep their identity, so points backed
        /// by mementos save the new values.
        /// </summary>
        public static (IPoint Start, IPoint End) Rotate(this RotationDirection rotationDirection, IPoint start, IPoint end)
        {
            if (rotationDirection == RotationDirection.Clockwise)
            {
                var price = start.Price;
                start.Price = end.Price;
                end.Price = price;
            }
            else
            {
                var dateTime = start.DateTime;
                start.DateTime = end.DateTime;
                end.DateTime = dateTime;
            }

            return (start, end);
        }
    }
}
