/*
 * Lets a control defer its inflation until InflateOnDemand is called.
 */
namespace Mobile.Droid.miriNex.Views.Controls;

public interface IInflateOnDemand
{
    void InflateOnDemand();
}
