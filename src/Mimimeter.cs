/*
 * Shows the number of cats in the fortress on a needle gauge and switches effects by level. Update
 * works only when the count changes. The count, as a fraction of catLimit, maps linearly between
 * the first and last level angles. The needle turns to that angle, and every level whose angle is
 * at least the needle's gets its effects turned on. Reaching a breaking level leaves only that
 * level's effects on and disables this component. Moving up a level plays a sound at most once per
 * sfxThrottle seconds.
 */
using System;
using UnityEngine;

public class Mimimeter : MonoBehaviour {
    public Balance balance;
    public Transform needle;
    public AudioSource sfxSource;
    public AudioClip levelSfx;
    public float sfxVolume = 1f;
    public float sfxThrottle = 5f;

    /// <summary>
    /// Negative infinity means the first level-up sound is never throttled.
    /// </summary>
    private float lastSfxTime = float.NegativeInfinity;

    public Level[] levels;

    [Header("Info")]
    public int shownCount, shownLevel;

    float minAngle;
    float maxAngle;

    [Serializable]
    public class Level {
        public GameObject[] effects;
        public Vector3 shakePower;
        public float shakeTime;
        public bool breaking;

        public float angle = 145;

        public void ToggleEffects(bool on) {
            foreach (var effect in effects) effect.SetActive(on);
        }
    }

    void Start() {
        // Needs at least one level.
        minAngle = levels[0].angle;
        maxAngle = levels[levels.Length - 1].angle;
    }

    void Update() {
        var currentCount = Cat.catsInFortress.Count;
        if (shownCount == currentCount) return;

        shownCount = currentCount;

        // 1f forces float division. Lerp clamps, so counts above catLimit stay at maxAngle. For
        // example, with angles 0 to 180, a limit of 10 and 5 cats, the needle sits at 90.
        var angle = Mathf.Lerp(minAngle, maxAngle, 1f * currentCount / balance.catLimit);

        needle.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);

        var currentLevel = 0;
        // currentLevel ends as the last active index. For example, with angles 145, 100 and 60 and
        // a needle at 80, levels 0 and 1 are active, so the level is 1.
        for (var i = 0; i < levels.Length; i++) {
            var level = levels[i];
            var active = angle <= level.angle;
            if (active) currentLevel = i;
            if (level.breaking && active) {
                for (var j = 0; j < levels.Length; j++) {
                    levels[j].ToggleEffects(j == i);
                }

                this.enabled = false;
                break;
            } else level.ToggleEffects(active);
        }

        if (shownLevel != currentLevel) {
            if (shownLevel < currentLevel) {
                var time =  Time.timeSinceLevelLoad;
                if (time >= lastSfxTime + sfxThrottle) {
                    sfxSource.PlayOneShot(levelSfx, sfxVolume);
                    lastSfxTime = time;
                }
            }
            shownLevel = currentLevel;
        }

    }

}
