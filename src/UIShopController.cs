/*
 * Empty component with no fields or methods; attaching it has no effect.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class UIShopController : MonoBehaviour
{

}
