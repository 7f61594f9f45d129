/*
 * Keeps a character upright. Its x is held within 2 units of its start x during ManagerTroll1
 * scripts 1 and 3, and it snaps back to that x while ManagerTroll1.isPlay is false. OnDie swaps in
 * a death material, records the first dead object in Uimanager and plays the shared die sound.
 */
using UnityEngine;

public class SetPosition : MonoBehaviour
{
    public float maxDistanceX = 2;
    public float xPosition;
    public GameObject blood;
    public Material mtDie;
    public static SetPosition instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        xPosition = transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        // Rotation is zeroed every frame, so physics can never tip the character.
        transform.eulerAngles = new Vector3(0, 0, 0);
        if (ManagerTroll1.instance.script == 1 || ManagerTroll1.instance.script == 3)
        {
            // For example, a start x of 5 keeps x between 3 and 7. The two-value Vector3
            // constructor also sets z to 0.
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, xPosition - 2, xPosition + 2), transform.position.y);
        }
        if (!ManagerTroll1.isPlay)
        {
            transform.position = new Vector3(xPosition, transform.position.y);
        }
    }
    public void OnDie()
    {
        transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mtDie;
        // Only the first object to die is stored, so later deaths don't overwrite dieObject.
        if (Uimanager.instance.dieObject == null)
        {
            Uimanager.instance.dieObject = this.gameObject;
        }
        SoundManager.instance.die.Play();
    }
}
