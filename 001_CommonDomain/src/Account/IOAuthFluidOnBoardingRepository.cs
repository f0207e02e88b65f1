/*
 * Holds a profile ribbon rule and raises Changed and a separate ProtoEventReceived event, next to
 * the readiness notifications.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account.InAppRules;

namespace Common.Domain.Account
{
    public interface IOAuthFluidOnBoardingRepository : IReadyStatusProvider
    {
        CIdUserProfileRibbonRule Rule { get; }

        event Action Changed;
        event Action ProtoEventReceived;
    }
}
