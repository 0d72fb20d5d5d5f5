/*
 * Moves a rigidbody ball: border hits rebound it, contacts with other balls push them by impulse,
 * a goal trigger returns it to its start, and slow rolling is halted. FixedUpdate stores the unit
 * travel direction that the collision handlers reflect and measure angles against.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
[RequireComponent(typeof(Rigidbody))]
public class S_Ball : MonoBehaviour
{
    public static Ball Inst;
    internal Rigidbody body;
    /// <summary>
    /// Captured in Awake; Reset puts the ball back here.
    /// </summary>
    Vector3 defPos;
    Vector3 prevVelocity;
    float _force;
    bool IsInContact;
    bool IsMoving;    

    private void Awake()
    {

        defPos = transform.position;
        body = GetComponent<Rigidbody>();
        _force = 0;
        prevVelocity = Vector3.zero;
        IsInContact = false;
        IsMoving = false;
    }
    void Reset()
    {
        IsInContact = false;
        IsMoving = false;
        body.velocity = Vector3.zero;
        body.angularVelocity = Vector3.zero;
        transform.position = defPos;
        prevVelocity = Vector3.zero;
    }
    private void OnCollisionEnter(Collision col)
    {
        if (col.collider.name.Contains("Border"))
        {
            // prevVelocity is a unit direction, so the speed comes from the impact: direction
            // (1,0,0) off normal (-1,0,0) at relative speed 3 gives velocity (-3,0,0).
            Vector3 rv1 = Vector3.Reflect(prevVelocity, col.contacts[0].normal);
            rv1.y = 0;
            body.velocity = rv1 * col.relativeVelocity.magnitude;
        }
        if (col.collider.tag.Contains("Ball"))
        {
            IsInContact = true;
            Vector3 dir = col.contacts[0].normal.normalized * -1.0f;
            Debug.DrawRay(body.position, dir, Color.red, 5.0f);
            var angle = Vector3.Angle(prevVelocity, dir);
            if (col.relativeVelocity.magnitude > 2.0f)
            {
                // Only impacts faster than 2 push the other ball; the push shrinks with angle, so
                // a 45 degree hit gives half and 90 degrees or more gives none.
                col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition(dir * col.relativeVelocity.magnitude * 0.5f * (1f - (Mathf.Min(angle, 90f) / 90f)), col.contacts[0].point, ForceMode.Impulse);
            }
        }
    }
    void OnCollisionStay(Collision col)
    {
        // Handles slow, ongoing contact after an enter: under relative speed 2 the same angled
        // impulse repeats every physics step, and a speed of exactly 2 pushes in neither handler.
        if (col.collider.tag.Contains("Ball") && IsInContact)
        {
            Vector3 dir = col.contacts[0].normal.normalized * -1.0f;
            var angle = Vector3.Angle(prevVelocity, dir);
            if (col.relativeVelocity.magnitude < 2.0f)
            {
                col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition(dir * col.relativeVelocity.magnitude * 0.5f * (1f - (Mathf.Min(angle, 90f) / 90f)), col.contacts[0].point, ForceMode.Impulse);
            }
        }
    }
    void OnCollisionExit(Collision col)
    {
        // Any exit, border included, clears the flag.
        IsInContact = false;
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.name.Contains("Goal"))
        {
            Reset();
        }
    }
    private void FixedUpdate()
    {
        prevVelocity = body.velocity.normalized;
        // A moving ball that drops under 0.3 is stopped dead; the flag is then recomputed against
        // 0.1, so a ball that was under 0.1 gets one step before this can stop it.
        if (body.velocity.magnitude < 0.3f && IsMoving)
        {
            body.velocity = Vector3.zero;
            body.angularVelocity = Vector3.zero;
            IsMoving = false;
        }
        IsMoving = body.velocity.magnitude > 0.1f;
    }
}
