/*
 * Each frame, sets this object's NavMeshAgent destination to the target's position, after hiding
 * the target's mesh and disabling its box collider at start.
 */
using UnityEngine;

public class AI_NavController : MonoBehaviour
{
    private UnityEngine.AI.NavMeshAgent _agent;
    public GameObject _target;
    // Use this for initialization
    void Start()
    {
        if (GetComponent<UnityEngine.AI.NavMeshAgent>())
        {
            _agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        }
        else
        {
            Debug.LogError("Plz add NavmeshAgent....");
        }
        if (_target)
        {
            // The target must carry both a MeshRenderer and a BoxCollider, or these lines throw.
            _target.GetComponent<MeshRenderer>().enabled = false;
            _target.GetComponent<BoxCollider>().enabled = false;
        }

    }

    // Update is called once per frame
    void Update ()
    {
        // If Start found no agent, _agent stays null and steering is skipped. Resetting the
        // destination every frame lets the agent follow a moving target.
        if (_agent != null && _target)
        {
            _agent.destination = _target.transform.position;
        }
    }
}
