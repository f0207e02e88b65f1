/*
 * Draws a clickable table header cell with a title and a sort arrow. Each property setter stores
 * its value in a field and applies it to the child views only if they already exist. OnLayoutReady
 * then captures the title's initial text color as the unselected color and replays every stored
 * value, so values set before the layout is ready still show. Making the arrow visible also
 * switches the title to the selected color, and hiding it restores the captured color.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    [global::Android.Runtime.RegisterAttribute("mirinex.TableHeaderItemWithSortingIconView")]
    public sealed class TableHeaderItemWithSortingIconView : BindableView<TableHeaderItemWithSortingIconView, object>
    {
        /// <summary>
        /// Loaded once in the constructor and used for the title whenever the arrow is visible.
        /// </summary>
        private readonly Color _selectedTitleColor;
        
        private bool _arrowPointsToBottom;
        private bool _isArrowVisible;
        private string _titleText;
        private ColumnContentGravity _titleTextGravity;
        /// <summary>
        /// Stays null until OnLayoutReady captures the title's initial color.
        /// </summary>
        private Color? _unselectedTitleColor;
        
        public TableHeaderItemWithSortingIconView(Context context, IAttributeSet attributeSet = null)
            : base(context, attributeSet)
        {
            this.AddRippleEffect();

            _selectedTitleColor = ApplicationContext.Instance.Resources
                .GetColor(2131034229);
        }

        private TextView Title => FindViewById<TextView>(2131233686);

        private ImageView Icon => FindViewById<ImageView>(2131233685);

        private ConstraintLayout Content => FindViewById<ConstraintLayout>(2131233684);

        protected override int LayoutId => 2131427940;

        public string TitleText
        {
            // Reads from the view, so before the layout is ready it returns null even if a value
            // was set.
            get => Title?.Text;
            set
            {
                _titleText = value;

                if (Title != null)
                {
                    Title.Text = _titleText;
                }
            }
        }

        public ColumnContentGravity TitleTextGravity
        {
            get => _titleTextGravity;
            set
            {
                _titleTextGravity = value;

                if (Content != null)
                {
                    // Any value other than Start aligns to End. Both choices are centered
                    // vertically.
                    var gravity = _titleTextGravity == ColumnContentGravity.Start
                        ? GravityFlags.Start | GravityFlags.CenterVertical
                        : GravityFlags.End | GravityFlags.CenterVertical;

                    ((FrameLayout.LayoutParams)Content.LayoutParameters).Gravity = gravity;
                }
            }
        }

        public bool ArrowPointsToBottom
        {
            get => _arrowPointsToBottom;
            set
            {
                _arrowPointsToBottom = value;

                if (Icon != null)
                {
                    // A 180-degree turn around the horizontal axis flips the arrow upside down.
                    Icon.RotationX = _arrowPointsToBottom ? 180 : 0;
                }
            }
        }

        public bool IsArrowVisible
        {
            get => _isArrowVisible;
            set
            {
                _isArrowVisible = value;

                // If either view is missing, only the field changes, and OnLayoutReady applies it
                // later.
                if (Icon != null && Title != null)
                {
                    Icon.Visibility = value.ToViewState();

                    // When the arrow is hidden, the color is restored only once the unselected
                    // color has been captured.
                    if (value)
                    {
                        Title.SetTextColor(_selectedTitleColor);
                    }
                    else if (_unselectedTitleColor.HasValue)
                    {
                        Title.SetTextColor(_unselectedTitleColor.Value);
                    }
                }
            }
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // The ??= keeps the first captured color. A later call might otherwise capture the
            // selected color while the arrow is showing.
            _unselectedTitleColor ??= new Color(Title.CurrentTextColor);

            ResetAllPropertiesOnLayoutReady();
        }

        /// <summary>
        /// Runs each setter again with its stored value now that the child views exist.
        /// </summary>
        private void ResetAllPropertiesOnLayoutReady()
        {
            TitleText = _titleText;
            ArrowPointsToBottom = _arrowPointsToBottom;
            TitleTextGravity = _titleTextGravity;
            IsArrowVisible = _isArrowVisible;
        }
    }
}
