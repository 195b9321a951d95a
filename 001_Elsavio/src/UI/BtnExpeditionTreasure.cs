/*
 * Shows an expedition treasure chest as a button whose sprite follows a TreasureState: a gold,
 * silver or bronze tier, each closed or open, or hidden for NotOpen. SetTreasureState picks the
 * sprite and visibility. StartShake enables the button and starts a repeating wobble, built by
 * chaining TweenNull delays. OpenTreasure clears the shake flag, returns the chest to its resting
 * pose, swaps a closed sprite for its open one and disables the button.
 */
using UnityEngine;
using Uween;
using UnityEngine.UI;
using Elsavio.Core.Game.Expedition;

namespace Elsavio.UI
{
  public class BtnExpeditionTreasure : BtnCommon
  {
    #region Serialize
    [SerializeField]
    private Image imgTreasure = null;
    [SerializeField]
    private Sprite spriteGoldClose = null;
    [SerializeField]
    private Sprite spriteGoldOpen = null;
    [SerializeField]
    private Sprite spriteSilverClose = null;
    [SerializeField]
    private Sprite spriteSilverOpen = null;
    [SerializeField]
    private Sprite spriteBronzeClose = null;
    [SerializeField]
    private Sprite spriteBronzeOpen = null;
    #endregion

    /// <summary>
    /// Current chest state; set by SetTreasureState and moved from a Close value to the matching
    /// Open value by OpenTreasure.
    /// </summary>
    TreasureState treasureState;
    /// <summary>
    /// Read only at the end of each shake cycle, so clearing it ends the loop after the current
    /// cycle rather than at once.
    /// </summary>
    bool isShake = false;

    /// <summary>
    /// Each step sets a pose, then waits on a TweenNull before the next step. The pose alternates
    /// between the rest pose (11, -29, no rotation) and four small offsets tilted by about 8 to 9
    /// degrees. The eight 0.06 s waits plus the final 0.45 s pause give a cycle of 0.48 + 0.45 =
    /// 0.93 s.
    /// </summary>
    void ShakeTreasure()
    {
      imgTreasure.transform.localPosition = new Vector2(11f, -29f);
      imgTreasure.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
      TweenNull.Add(imgTreasure.gameObject, 0.06f).Then(
        () => {
          imgTreasure.transform.localPosition = new Vector2(14f, -27f);
          imgTreasure.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 9f));
          TweenNull.Add(imgTreasure.gameObject, 0.06f).Then(
            () => {
              imgTreasure.transform.localPosition = new Vector2(11f, -29f);
              imgTreasure.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
              TweenNull.Add(imgTreasure.gameObject, 0.06f).Then(
                () => {
                  imgTreasure.transform.localPosition = new Vector2(-8f, -27f);
                  imgTreasure.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, -9f));
                  TweenNull.Add(imgTreasure.gameObject, 0.06f).Then(
                    () => {
                      imgTreasure.transform.localPosition = new Vector2(11f, -29f);
                      imgTreasure.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                      TweenNull.Add(imgTreasure.gameObject, 0.06f).Then(
                        () => {
                          imgTreasure.transform.localPosition = new Vector2(13f, -26f);
                          imgTreasure.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 8f));
                          TweenNull.Add(imgTreasure.gameObject, 0.06f).Then(
                            () => {
                              imgTreasure.transform.localPosition = new Vector2(11f, -29f);
                              imgTreasure.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                              TweenNull.Add(imgTreasure.gameObject, 0.06f).Then(
                                () => {
                                  imgTreasure.transform.localPosition = new Vector2(8f, -28f);
                                  imgTreasure.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, -9f));
                                  TweenNull.Add(imgTreasure.gameObject, 0.06f).Then(
                                    () => {
                                      imgTreasure.transform.localPosition = new Vector2(11f, -29f);
                                      imgTreasure.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                                      TweenNull.Add(imgTreasure.gameObject, 0.45f).Then(
                                        () =>
                                        {
                                          // The next cycle starts only if isShake is still set
                                          // when the 0.45 s pause ends.
                                          if (isShake)
                                          {
                                            ShakeTreasure();
                                          }
                                        }
                                      );
                                    }
                                  );
                                }
                              );
                            }
                          );
                        }
                      );
                    }
                  );
                }
              );
            }
          );
        }
      );
    }

    public void SetTreasureState(TreasureState state)
    {
      treasureState = state;
      // NotOpen only hides the object and leaves imgTreasure's previous sprite in place.
      if (state == TreasureState.NotOpen)
      {
        gameObject.SetActive(false);
      }
      else
      {
        // A state not listed here keeps the current sprite, but the object is still shown.
        switch (state)
        {
          case TreasureState.GoldClose:
            imgTreasure.sprite = spriteGoldClose;
            break;
          case TreasureState.GoldOpen:
            imgTreasure.sprite = spriteGoldOpen;
            break;
          case TreasureState.SilverClose:
            imgTreasure.sprite = spriteSilverClose;
            break;
          case TreasureState.SilverOpen:
            imgTreasure.sprite = spriteSilverOpen;
            break;
          case TreasureState.BronzeClose:
            imgTreasure.sprite = spriteBronzeClose;
            break;
          case TreasureState.BronzeOpen:
            imgTreasure.sprite = spriteBronzeOpen;
            break;
        }
        gameObject.SetActive(true);
      }
    }

    public void OpenTreasure()
    {
      isShake = false;
      // Pausing the image's tweens and then resetting position and rotation leaves the chest
      // upright in its rest pose instead of partway through a tilt.
      imgTreasure.gameObject.PauseTweens();
      imgTreasure.transform.localPosition = new Vector2(11f, -29f);
      imgTreasure.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
      // Only a Close state advances to its Open state. An already-open state keeps its sprite, but
      // the button is still disabled below.
      if (treasureState == TreasureState.GoldClose)
      {
        treasureState = TreasureState.GoldOpen;
        imgTreasure.sprite = spriteGoldOpen;
      }
      else if (treasureState == TreasureState.SilverClose)
      {
        treasureState = TreasureState.SilverOpen;
        imgTreasure.sprite = spriteSilverOpen;
      }
      else if (treasureState == TreasureState.BronzeClose)
      {
        treasureState = TreasureState.BronzeOpen;
        imgTreasure.sprite = spriteBronzeOpen;
      }
      SetEnable(false);
    }

    public void StartShake()
    {
      // The flag is set before the first cycle starts, so that cycle's end check continues the
      // loop.
      isShake = true;
      SetEnable(true);
      ShakeTreasure();
    }
  }
}
