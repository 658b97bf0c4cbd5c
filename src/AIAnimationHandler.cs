/*
 * Drives a character's Animator and accessory objects from the flags in a Wearables reference and
 * from requested animation states. Awake caches the Animator and NavMeshAgent and seeds Animator
 * parameters, and Start shows or hides each accessory to match its flag. ChangeState stores the
 * requested state and dispatches to a handler that writes the integer "AnimVal" variant before
 * firing the matching trigger. SetInjury sets a flag that later walk and run requests read, then
 * replays the stored state.
 */
using UnityEngine;
using UnityEngine.AI;

public class AIAnimationHandler : MonoBehaviour
{
    public eANIMATIONSTATE mAnimState;
    public bool isSitting;
    NavMeshAgent _agent;
    Animator _animator;

    public GameObject obj_Gun;
    public GameObject obj_Hat;
    public GameObject obj_Suitcase;
    public GameObject obj_Headphone;
    public GameObject obj_Bag;
    public GameObject obj_suicideBomb;
    public GameObject obj_Phone;
    public Wearables _wearablesRef;

    bool isInjured;


    void Awake()
    {
        _animator = GetComponent<Animator>();
        _agent = GetComponent<NavMeshAgent>();
        // Must follow the GetComponent calls because it writes to the cached Animator; AnimVal
        // starts at 0.
        ResetStates();
    }

    private void Start()
    {
        SetAccessories();

    }

    public void SetAccessories()
    {
        obj_Hat.SetActive(_wearablesRef.Hat);
        obj_Gun.SetActive(_wearablesRef.Gun);
        obj_Suitcase.SetActive(_wearablesRef.Suitcase);
        obj_Headphone.SetActive(_wearablesRef.Headphone);
        obj_Bag.SetActive(_wearablesRef.Bag);
        obj_suicideBomb.SetActive(_wearablesRef.SuicideBomb);
        obj_Phone.SetActive(_wearablesRef.Phone);
        Debug.Log("GUN::" + _wearablesRef.Gun);
        _animator.SetBool("Gun", _wearablesRef.Gun);
        _animator.SetBool("Suitcase", _wearablesRef.Suitcase);


    }

    void OnIdle()
    {
        // Any prop or sitting flag forces variant 10; otherwise the integer Random.Range excludes
        // its upper bound, so (0, 6) picks one of 0 to 5.
        if (_wearablesRef.Gun || _wearablesRef.Suitcase || _wearablesRef.Sit || _wearablesRef.Phone)
        {
            _animator.SetInteger("AnimVal", 10);
            _animator.SetTrigger("Idle");
        }
        else
        {
            int n = Random.Range(0, 6);
            _animator.SetInteger("AnimVal", n);
            _animator.SetTrigger("Idle");
        }
    }


    void OnKneeDown()
    {
        _animator.SetTrigger("KneeDown");
    }


    void OnWalk()
    {
        Debug.Log("WALK ::" + _wearablesRef.Gun);
        // Unlike idle, the injury flag also forces variant 10 here, so an injured character
        // without props still walks with the fixed variant.
        if (_wearablesRef.Gun || _wearablesRef.Suitcase || _wearablesRef.Sit || _wearablesRef.Phone || isInjured)
        {
            _animator.SetInteger("AnimVal", 10);
            _animator.SetTrigger("Walk");
        }
        else
        {
            // Walk and run pick from 0 to 3, fewer variants than idle and death.
            int n = Random.Range(0, 4);
            _animator.SetInteger("AnimVal", n);
            _animator.SetTrigger("Walk");
        }
    }

    void OnRun()
    {
        if (_wearablesRef.Gun || _wearablesRef.Suitcase || _wearablesRef.Sit || _wearablesRef.Phone || isInjured)
        {
            _animator.SetInteger("AnimVal", 10);
            _animator.SetTrigger("Run");
        }
        else
        {
            int n = Random.Range(0, 4);
            _animator.SetInteger("AnimVal", n);
            _animator.SetTrigger("Run");
        }
    }

    void OnDeath()
    {
        // The agent is disabled first so navigation stops moving the body while the death
        // animation plays.
        _agent.enabled = false;
        // Only the gun flag selects the fixed death variant; other props fall through to a random
        // 0 to 5.
        if (_wearablesRef.Gun)
        {
            _animator.SetInteger("AnimVal", 10);
            _animator.SetTrigger("Dead");
        }
        else
        {
            int n = Random.Range(0, 6);
            _animator.SetInteger("AnimVal", n);
            _animator.SetTrigger("Dead");
        }
    }

    /// <summary>
    /// React animation when Player Starts Shoot StandInPlace 
    /// </summary>
    void ShootPlayer()
    {
        _animator.SetTrigger("ShootPlayer");
    }


    void ResetStates()
    {
        _animator.SetBool("Gun", _wearablesRef.Gun);
        _animator.SetInteger("AnimVal", 0);
    }

    public void SetInjury()
    {
        // No code in this class clears the flag, so injury lasts for the object's lifetime.
        isInjured = true;
        _animator.SetBool("Injury", isInjured);
        // Replays the current state so the injury takes effect at once: with Walk stored, OnWalk
        // now sets AnimVal 10 and refires Walk, while Idle may re-roll its random variant.
        ChangeState(mAnimState);
    }




    public void ChangeState(eANIMATIONSTATE state)
    {
        // The state is stored even for values with no case, which then change no Animator
        // parameter.
        mAnimState = state;

        switch (mAnimState)
        {
            case eANIMATIONSTATE.Idle:
                OnIdle();
                break;
            case eANIMATIONSTATE.Walk:
                OnWalk();
                break;
            case eANIMATIONSTATE.Run:
                OnRun();
                break;
            case eANIMATIONSTATE.Dead:
                OnDeath();
                break;
            case eANIMATIONSTATE.ShootPlayer:
                ShootPlayer();
                break;
            case eANIMATIONSTATE.KneeDown:
                OnKneeDown();
                break;
            default:
                break;
        }
    }
}
