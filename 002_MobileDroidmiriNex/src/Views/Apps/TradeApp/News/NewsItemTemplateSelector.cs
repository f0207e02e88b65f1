/*
 * Picks a layout and a holder for each news list item. GetItemKind classifies the item by the view
 * model interface it implements. The two dictionaries then supply the layout resource and the
 * holder factory for that kind, and rows are marked clickable.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.News;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    public class NewsItemTemplateSelector : TemplateSelectorBase<NewsInfoTypeKind>
    {
        protected override Dictionary<NewsInfoTypeKind, int> ViewKindToLayoutIdDictionary { get; }
        = new()
        {
            { NewsInfoTypeKind.NewsInfo, Resource.Layout.layout_news_info },
            { NewsInfoTypeKind.NewsInfoHeader, Resource.Layout.layout_header_news_info }
        };

        protected override Dictionary<NewsInfoTypeKind, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; }
            = new()
            {
                { NewsInfoTypeKind.NewsInfo, (view, context) => new NewsInfoViewHolder(view, context) },
                { NewsInfoTypeKind.NewsInfoHeader, (view, context) => new HeaderNewsInfoViewHolder(view, context) }
            };

        protected override bool IsViewClickable => true;
        
        /// <summary>
        /// The NewsInfo check runs first, so an item implementing both interfaces becomes a news
        /// row. An item matching neither interface throws InvalidOperationException, and a null
        /// item fails at item.GetType() with a NullReferenceException instead.
        /// </summary>
        protected override NewsInfoTypeKind GetItemKind(object item)
        {
            if (item is INewsInfoViewModel)
                return NewsInfoTypeKind.NewsInfo;

            if (item is IHeaderNewsInfoViewModel)
                return NewsInfoTypeKind.NewsInfoHeader;

            throw new InvalidOperationException($"Can't determinate type kind for {item.GetType()}");
        }
    }
}
