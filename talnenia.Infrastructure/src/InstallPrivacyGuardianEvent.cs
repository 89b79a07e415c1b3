/*
 * Declares a Prism event type whose subscribers receive an int payload.
 */
using Microsoft.Practices.Prism.Events;

namespace talnenia.Infrastructure
{
    public class InstallPrivacyGuardianEvent : CompositePresentationEvent<int>
    { }
}
