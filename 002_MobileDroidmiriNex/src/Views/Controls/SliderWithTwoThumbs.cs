/*
 * Wraps the Material RangeSlider as a two-thumb control with decimal bounds (MinValue, MaxValue)
 * and a decimal selected range (From, To). Setting From or To rewrites both thumb positions at
 * once through SetValues. User drags come back through OnValueChange, which updates only the field
 * for the moving thumb and raises FromChanged or ToChanged. While attached to a window, the slider
 * registers itself as its own change listener, calling RangeSlider's addOnChangeListener through
 * Java reflection.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.Slider;
using JetBrains.Annotations;
using Java.Lang;

namespace Mobile.Droid.miriNex.Views.Controls;

[Register("mirinex.SliderWithTwoThumbs")]
public sealed class SliderWithTwoThumbs : RangeSlider, IBaseOnChangeListener
{
    /// <summary>
    /// Values is always built as [from, to], so index 0 is the lower thumb.
    /// </summary>
    private const int LowerThumbIndex = 0;
    decimal _from;
    decimal _maxValue;
    decimal _minValue;
    decimal _to;

    /// <summary>
    /// Both constructors push the starting pair [0, 0], because _from and _to are still at their
    /// defaults.
    /// </summary>
    public SliderWithTwoThumbs(Context context) : base(context)
    {
        SetValues();
    }

    public SliderWithTwoThumbs(Context context, IAttributeSet attrs) : base(context, attrs)
    {
        SetValues();
    }

    /// <summary>
    /// Unlike From and To, the bounds have no equality check and always reassign ValueFrom or
    /// ValueTo; the float conversion can lose decimal precision.
    /// </summary>
    public decimal MinValue
    {
        get => _minValue;
        [UsedImplicitly]
        set
        {
            _minValue = value;
            ValueFrom = (float) value;
        }
    }

    public decimal MaxValue
    {
        get => _maxValue;
        [UsedImplicitly]
        set
        {
            _maxValue = value;
            ValueTo = (float) value;
        }
    }

    public decimal From
    {
        get => _from;
        [UsedImplicitly]
        set
        {
            if (_from == value)
                return;

            _from = value;
            SetValues();
        }
    }

    public decimal To
    {
        get => _to;
        [UsedImplicitly]
        set
        {
            if (_to == value)
                return;

            _to = value;
            SetValues();
        }
    }

    #region IBaseOnChangeListener Members
    public void OnValueChange(Java.Lang.Object obj, float value, bool fromUser)
    {
        if (!fromUser)
            return;

        // Any thumb index other than 0 is treated as the upper thumb. The fields are written
        // directly, so the property setters do not call SetValues in the middle of a drag.
        var newValue = (decimal)value;
        if (((RangeSlider)obj).ActiveThumbIndex == LowerThumbIndex)
        {
            _from = newValue;
            FromChanged.Raise(this);
        }
        else
        {
            _to = newValue;
            ToChanged.Raise(this);
        }
    }
    #endregion

    protected override void OnAttachedToWindow()
    {
        base.OnAttachedToWindow();

        AddOnChangeListener();
    }

    /// <summary>
    /// Resolved once, on first use, and shared by every instance through the static Lazy fields.
    /// </summary>
    static readonly Lazy<Class> _javaClass = new(() => Class.ForName("com.google.android.material.slider.RangeSlider"));

    static readonly Lazy<Java.Lang.Reflect.Method> _addOnChangeListenerMethod =
        new(() => _javaClass.Value.GetMethod("addOnChangeListener", Class.ForName("com.google.android.material.slider.BaseOnChangeListener")));

    static readonly Lazy<Java.Lang.Reflect.Method> _removeOnChangeListenerMethod =
        new(() => _javaClass.Value.GetMethod("removeOnChangeListener", Class.ForName("com.google.android.material.slider.BaseOnChangeListener")));

    /// <summary>
    /// Passes this as both the slider instance and the listener argument, so OnValueChange receives
    /// this slider's own change events.
    /// </summary>
    void AddOnChangeListener()
    {
        _addOnChangeListenerMethod.Value?.Invoke(this, this);
    }

    void RemoveOnChangeListener()
    {
        _removeOnChangeListenerMethod.Value?.Invoke(this, this);
    }

    protected override void OnDetachedFromWindow()
    {
        RemoveOnChangeListener();
        base.OnDetachedFromWindow();
    }

    [UsedImplicitly]
    public event EventHandler FromChanged;
    [UsedImplicitly]
    public event EventHandler ToChanged;

    void SetValues()
    {
        Values = new List<Float> { new Float((float) _from), new Float((float) _to) };
    }
}
