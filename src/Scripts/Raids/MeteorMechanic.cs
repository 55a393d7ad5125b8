/*
 * Shows a meteor warning. Filler grows by 0.01 per frame on both axes. Once its x scale reaches 1,
 * the meteor is active for one second and records the first Player contact, then destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MeteorMechanic : MonoBehaviour
{
    public Transform Filler;
    bool alreadyTouched;
    bool active;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("Run");
    }

    // Update is called once per frame
    void Update()
    {
        Filler.localScale = new Vector3(Filler.localScale.x + 0.01f, Filler.localScale.y + 0.01f, 1);
    }
    IEnumerator Run()
    {
        // This is polled every 0.1 s, so activation can lag the full fill by up to that much.
        while (Filler.localScale.x < 1)
        {
            yield return new WaitForSeconds(0.1f);
        }
        active = true;
        yield return new WaitForSeconds(1);
        Destroy(this.gameObject);
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (alreadyTouched || !active)
        {
            return;
        }
        if (collision.CompareTag("Player"))
        {
            alreadyTouched = true;
        }
    }
}
