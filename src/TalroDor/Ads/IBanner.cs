/*
 * Banner ad contract: show, hide and destroy, plus IIBase's Init and Name.
 */
namespace TalroDor.Ads
{
    public interface IBanner: IIBase 
    {
       void ShowBanner();
       void HideBanner();
       void DestroyBanner();

    }
}
