// Stand-in for Branch's session callback.
using System.Collections.Generic;

namespace BranchXamarinSDK
{
    public interface IBranchSessionInterface
    {
        void InitSessionComplete(Dictionary<string, object> data);

        void SessionRequestError(BranchError error);
    }
}
