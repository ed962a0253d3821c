/*
 * Tab identifiers Welcome and AdsSettings, declared in the TalroDor namespace.
 */
namespace TalroDor
{
 public enum VSTab{ Welcome,AdsSettings}
}
