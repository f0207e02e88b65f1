namespace Common.Domain
{
    /// <summary>
    /// Shared trading limits and text constants.
    /// </summary>
    public static class Constants
    {
        public const string ApplicationName = "cTrader";

        #region Order entry

        /// <summary>
        /// Both values are in minutes; 12 is the default gap and 1 is the minimum.
        /// </summary>
        public const int PendingOrderExpirationTimeDifferenceMinutes = 12;
        public const int PendingOrderExpirationMinTimeDifferenceMinutes = 1;

        #endregion

        #region Protection

        public const int ProtectionViewModelPipsValidatorMinValue = 0;

        #endregion

        #region Precission

        /// <summary>
        /// The default value used when max digits after the dot is not defined.
        /// </summary>
        public const int DefaultMaxDigitsAfterDot = 2;
        /// <summary>
        /// Equals one step at the default of 2 digits after the dot (10^-2).
        /// </summary>
        public static readonly decimal DefaultPriceCoordinateStepSize = 0.01m;
        public static readonly decimal MinimumPipsForTakeProfit = 0.1m;
        /// <summary>
        /// The negative sign is deliberate: a stop-loss value must be at most -0.1 pips, while take
        /// profit must be at least 0.1.
        /// </summary>
        public static readonly decimal MaximumPipsForStopLoss = -0.1m;
        public static readonly decimal MinimumPipsForMarketRange = 0m;

        /// <summary>
        /// Contains the constraint for the max value supported after decimal point.
        /// Having this constraint so high, will lead to decimal to long or
        /// long to decimal conversion overflow (which happens at 19). 
        /// Overflow should force application to fail and report a problem.
        /// </summary>
        public const int MaxDigitsAfterDotConstraint = 27;

        /// <summary>
        /// Pips use at most 6 decimal places.
        /// </summary>
        public const int MaxPipsPrecision = 6;
        public const int MaxFavoriteChartFramePeriods = 20;
        /// <summary>
        /// -92 233 720 368.54775808M  | Resolution: 1E-8M | Total byte count 16 bytes
        /// The min negative value converted from (long.MinValue)/(100m * 1000000) (decimal divided by precision).
        /// </summary>
        public const long MinSupportedNumericValue = -92233720368L;

        /// <summary>
        /// 92 233 720 368.54775807M   | Resolution: 1E-8M | Total byte count 16 bytes
        /// The max value converted from (long.MaxValue)/(100m * 1000000) (decimal divided by precision).
        /// </summary>
        public const long MaxSupportedNumericValue = 92233720368L;

        private const int MaxProtoMoneyCapacity = 100;

        private const int MaxPossibleLotSizeCapacity = 1000000;

        /// <summary>
        /// Used for defining the default value for stop lost and take profit.
        /// </summary>
        public const int OffsetForDefaultValuePips = 10;

        #endregion

        #region Trading accounts

        public const int TradingAccountMaximumAccountNameLength = 200;

        public static readonly decimal TakeProfitDefaultPips = 15;

        public static readonly decimal DefaultSlippageInPips = 5;

        #endregion

        #region String

        /// <summary>
        /// Written as escape sequences so these invisible characters stay visible in the source.
        /// </summary>
        public const string NonBreakingSpace = "\u00A0";
        public const string ZeroWidthSpace = "\u200B";
        public const string Dash = "-";
        public const string NDash = "–";
        public const string MDash = "—";
        public const string Ellipsis = "...";
        /// <summary>
        /// The limit is counted in bytes, not characters.
        /// </summary>
        public const int MaxBytesOfMessageToLog = 200;

        #endregion

        #region Short version constants

        public const string Re = "Re";
        public const string Ra = "Ra";
        public const string H = "H";

        #endregion
    }
}
