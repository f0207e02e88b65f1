using JetBrains.Annotations;

// ReSharper disable RedundantExtendsListEntry
// ReSharper disable PartialTypeWithSinglePart
[assembly:UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]

namespace Android.Icu.Util {}
namespace AndroidX.ViewPager.Widget {}
namespace Java.Lang {}
namespace Android.Support.V7.App {}
namespace Android.Support.V4.App {}
namespace AndroidX.Legacy.App {}
namespace Android.Support.V4.View {}
namespace Android.Support.Design.BottomSheet {}
namespace Android.Support.V4.Widget {}
namespace Android.Support.V7.Widget {}
namespace AndroidX.Lifecycle {}
namespace AndroidX.LocalBroadcastManager.Content {}
namespace MvvmCross.File {}
namespace MvvmCross.File.Droid {}
namespace Plugin.CurrentActivity {}
