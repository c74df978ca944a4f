// Stand-in for UNet's matchmaking service (UnityEngine.Networking.Match): the list of matches is kept in
// this process's memory and each request is answered some frames later. It reaches no address.
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine.Networking.Types;

namespace UnityEngine.Networking.Match
{
    public class BasicResponse { public bool success { get; set; } }
    public class CreateMatchResponse : BasicResponse { public NetworkID networkId { get; set; } public NodeID nodeId { get; set; } }
    public class JoinMatchResponse : BasicResponse { public NetworkID networkId { get; set; } public NodeID nodeId { get; set; } }
    public class ListMatchResponse : BasicResponse { public List<MatchDesc> matches { get; set; } = new List<MatchDesc>(); }

    public class MatchDesc
    {
        public NetworkID networkId;
        public string name;
        public int currentSize, maxSize;
        public string password = "";
    }

    public class CreateMatchRequest
    {
        public string name { get; set; }
        public uint size { get; set; }
        public bool advertise { get; set; }
        public string password { get; set; }
    }

    public class DropConnectionRequest
    {
        public NetworkID networkId { get; set; }
        public NodeID nodeId { get; set; }
    }

    public class NetworkMatch : MonoBehaviour
    {
        public delegate void ResponseDelegate<T>(T response);

        /// <summary>The matches this process knows of; a test may put one here to reach the join branch.</summary>
        public static readonly List<MatchDesc> Matches = new List<MatchDesc>();
        static ulong nextId = 1;
        static ushort nextNode = 1;

        readonly List<MatchDesc> created = new List<MatchDesc>();

        /// <summary>
        /// Ignores the app ID, unlike UNet, which keeps it for its requests to the matchmaking
        /// service.
        /// </summary>
        public void SetProgramAppID(AppID appId) { }

        // As the matchmaking service does when a host's connection goes away, its matches are dropped.
        void OnDestroy() {
            foreach (MatchDesc m in created)
                if (Matches.Remove(m)) Debug.Log("[matchmaker] match removed: " + m.name);
        }

        void Answer<T>(ResponseDelegate<T> callback, T response) {
            // A round trip to the service takes some frames; a matchmaker destroyed meanwhile gets no answer.
            Engine.Later(0.1f, () => { if (this) callback(response); });
        }

        public void ListMatches(int startPageNumber, int resultPageSize, string matchNameFilter, ResponseDelegate<ListMatchResponse> callback) {
            var found = Matches.Where(m => m.name.Contains(matchNameFilter)).Skip(startPageNumber * resultPageSize).Take(resultPageSize).ToList();
            Debug.Log("[matchmaker] " + found.Count + " match(es) listed");
            Answer(callback, new ListMatchResponse { success = true, matches = found });
        }

        /// <summary>
        /// The request's advertise flag is ignored, so ListMatches finds every created match, where
        /// UNet lists only matches created with advertise set.
        /// </summary>
        public void CreateMatch(CreateMatchRequest req, ResponseDelegate<CreateMatchResponse> callback) {
            var m = new MatchDesc { networkId = (NetworkID)nextId++, name = req.name, currentSize = 1, maxSize = (int)req.size, password = req.password ?? "" };
            Matches.Add(m);
            created.Add(m);
            Debug.Log("[matchmaker] match created: " + m.name);
            Answer(callback, new CreateMatchResponse { success = true, networkId = m.networkId, nodeId = (NodeID)nextNode++ });
        }

        public void JoinMatch(NetworkID netId, string matchPassword, ResponseDelegate<JoinMatchResponse> callback) {
            MatchDesc m = Matches.FirstOrDefault(x => x.networkId == netId);
            bool ok = m != null && m.currentSize < m.maxSize && m.password == (matchPassword ?? "");
            if (ok) m.currentSize++;
            Debug.Log("[matchmaker] join " + (ok ? "accepted" : "refused"));
            Answer(callback, new JoinMatchResponse { success = ok, networkId = netId, nodeId = ok ? (NodeID)nextNode++ : NodeID.Invalid });
        }

        public void DestroyMatch(NetworkID netId, ResponseDelegate<BasicResponse> callback) {
            bool ok = Matches.RemoveAll(x => x.networkId == netId) > 0;
            Debug.Log("[matchmaker] match destroyed: " + ok);
            Answer(callback, new BasicResponse { success = ok });
        }

        public void DropConnection(DropConnectionRequest req, ResponseDelegate<BasicResponse> callback) {
            MatchDesc m = Matches.FirstOrDefault(x => x.networkId == req.networkId);
            if (m != null && m.currentSize > 0) m.currentSize--;
            Debug.Log("[matchmaker] connection dropped");
            Answer(callback, new BasicResponse { success = m != null });
        }
    }
}
