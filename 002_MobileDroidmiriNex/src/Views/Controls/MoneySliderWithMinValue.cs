/*
 * Maps a decimal money amount onto the integer progress of a SeekBar. The span from MinValue to
 * MaxValue is scaled by 10 to the power of the currency digits, so one progress step is one
 * smallest currency unit: Max holds the scaled span and Progress holds the scaled offset from
 * MinValue. Setting Value, MinValue, MaxValue or the digit count recomputes Max and Progress, but
 * only once both bounds are non-null. User drags go the other way, turning Progress back into
 * Value and raising ValueChanged. Scaled figures at or above int.MaxValue are clamped and logged
 * as errors.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;
using MvvmCross.Platform.Core;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Views.Controls;

[Register("mirinex.MoneySliderWithMinValue")]
public class MoneySliderWithMinValue : SeekBar
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MoneySliderWithMinValue));
    /// <summary>
    /// Defaults to 0, so amounts are scaled in whole units until SetCurrencyDigits is called.
    /// </summary>
    private int _currencyDigits;
    private decimal? _maxValue;
    private decimal? _minValue;
    private decimal _value;

    protected MoneySliderWithMinValue(IntPtr intPtr, global::Android.Runtime.JniHandleOwnership jniHandleOwnership)
        : base(intPtr, jniHandleOwnership)
    {
    }

    public MoneySliderWithMinValue(Context context, IAttributeSet attrs) : base(context, attrs)
    {
    }

    public decimal Value
    {
        get => _value;
        [UsedImplicitly]
        set
        {
            if (_value == value)
                return;

            _value = value;
            TrySetProgress();
        }
    }

    public decimal? MinValue
    {
        get => _minValue;
        [UsedImplicitly]
        set
        {
            if (_minValue == value)
                return;

            _minValue = value;
            UpdateNativeMaxValueIfNeeded();
            TrySetProgress();
        }
    }

    public decimal? MaxValue
    {
        get => _maxValue;
        [UsedImplicitly]
        set
        {
            if (_maxValue == value)
                return;

            _maxValue = value;
            UpdateNativeMaxValueIfNeeded();
            TrySetProgress();
        }
    }

    /// <summary>
    /// Not a bound property; it has to be called for Max and Progress to use the right scale, and
    /// it recalculates both immediately, even when the digit count is unchanged.
    /// </summary>
    public void SetCurrencyDigits(int value)
    {
        _currencyDigits = value;
        UpdateNativeMaxValueIfNeeded();
        TrySetProgress();
    }

    void UpdateNativeMaxValueIfNeeded()
    {
        const int intMaxValue = int.MaxValue;
        if (MaxValue == null || MinValue == null)
            return;

        var diff = MaxValue - MinValue;
        if (diff < 0)
        {
            _logger.Error($"Can't update max because max < min. {MaxValue} < {MinValue}");
            return;
        }

        // For min 10, max 25.50 and 2 digits, the diff of 15.50 times 100 gives a Max of 1550; any
        // fraction left after scaling is truncated by the int cast.
        var possibleNewValue = diff * (decimal)Math.Pow(10, _currencyDigits);
        var newMax = possibleNewValue >= intMaxValue ? int.MaxValue : (int)possibleNewValue.Value;

        if (possibleNewValue >= intMaxValue)
        {
            _logger.Info($"Diff {diff}, currency digits {_currencyDigits}, possible value {possibleNewValue}");
            _logger.Error("Slider max value out of range");
        }

        Max = newMax;
    }

    [UsedImplicitly]
    public event EventHandler ValueChanged;

    /// <summary>
    /// ProgressChanged is handled only while the view is attached, and each attach/detach pair adds
    /// and removes exactly one handler.
    /// </summary>
    protected override void OnAttachedToWindow()
    {
        base.OnAttachedToWindow();
        ProgressChanged += OnProgressChanged;
    }

    protected override void OnDetachedFromWindow()
    {
        ProgressChanged -= OnProgressChanged;
        base.OnDetachedFromWindow();
    }

    /// <summary>
    /// Only user drags update Value. The Progress writes made by TrySetProgress arrive with
    /// FromUser false and are ignored, so setting Value from code does not raise ValueChanged.
    /// </summary>
    void OnProgressChanged(object d, ProgressChangedEventArgs progressChangedEventArgs)
    {
        if (!progressChangedEventArgs.FromUser || !MaxValue.HasValue || !MinValue.HasValue)
            return;

        // Progress 1550 with 2 digits gives 15.50, and adding a MinValue of 10 yields 25.50. The
        // field is written directly, bypassing the setter, so Progress is not pushed back.
        var value = (decimal)(Progress / Math.Pow(10, _currencyDigits));
        _value = value + MinValue.Value;
        ValueChanged.Raise(this);
    }

    void TrySetProgress()
    {
        if (_maxValue == null || _minValue == null)
            return;

        // A value at or below the minimum resets the thumb to the start instead of computing an
        // offset.
        if (_value <= _minValue.Value)
        {
            Progress = 0;
            return;
        }

        // With Value 12.345, min 10 and 2 digits, 2.345 times 100 is 234.5, which decimal
        // Math.Round rounds to even, giving 234.
        var currentValueDiff = Math.Round((Math.Max(0.0m, _value - _minValue.Value) *
                                                   (decimal) Math.Pow(10, _currencyDigits)));

        var progress = (int)(currentValueDiff >= new decimal(int.MaxValue) ? int.MaxValue : currentValueDiff);
        if (currentValueDiff >= new decimal(int.MaxValue))
        {
            _logger.Info($"Max value {MaxValue}, currency digits {_currencyDigits}, progress value {currentValueDiff}");
            _logger.Error("Slider value out of range");
        }

        Progress = progress;
    }
}
