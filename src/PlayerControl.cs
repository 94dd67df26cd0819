using System; //Necessaire pour [Serializable]
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

[Serializable]
public partial class PlayerControl : NetworkBehaviour
{
	[SyncVar] 
	public string playername ;
	[SyncVar]
	public int playerscore;
	[SyncVar]
	public int IndexCoul;
	
	private static int kCmdCmdSetPlayName;
	private static int kCmdCmdSetPlayScore;
	private static int kCmdCmdSetNbBille;
	
	public PlayerControl()
	{
		playername = string.Empty;
		IndexCoul = -1;
	}
	
	public virtual void Start()
   {	
	    // Counts each player object that starts, local or remote.
	    Bmenu.Connect++;
   	
		if (isLocalPlayer) name = Bmenu.pseudo;
   }	
   public virtual void Update()
   {
	   if (!isLocalPlayer)
	   {
		   //montre le nom du player sur cylindre
		  if (Bmenu.NameAdv == string.Empty && playername != string.Empty) 
		  {
			  Bmenu.NameAdv = name =  playername;
			  Bmenu.ScorAdv = playerscore;
		  }
	      // The remote player's balls left, scroll and state arrive in the x, y and z of its
	      // synced transform, which the local player writes below.
	      Bmenu.NbBilleAdv = (int)transform.position.x;
	      Tir.MultiScrolAdv = transform.position.y;
	      Tir.EtatAdv = transform.position.z;
		   // The colours reported as cleared by the opponent, one bit each, are applied once, then
		   // the value goes back to -1 so they are not applied again.
		   if (IndexCoul >= 0 && Tir.EtatAdv <= 1) 
		   { 
		    for (int a = 0; a < Tir.NbBulAdv.Length; a++) if ((IndexCoul >> a & 1) == 1) Tir.NbBulAdv[a] = 0;
		    NetworkIndexCoul = -1;
		   }
	   }
	   if (isLocalPlayer)
	   {
		   // The name and best score are sent only when the synced name differs from the local
		   // one, not every frame.
		   if (playername != name)//{seule envoie du playername si esy different de la copie en cours}
		   { 
		      Networkplayername = name;
		      CallCmdSetPlayName(name);
		      CallCmdSetPlayScore(Bmenu.BestScore);
		   }
		   if (Tir.modifNbCoul == 1) 
		   {	
				// Each colour whose count has reached 0 is sent once; NbBulB[a] drops to 0 so it
				// is not sent again.
				for (int a = 0; a <= 6; a++) if (Tir.NbBul[a] == 0 && Tir.NbBulB[a] == 1)
				{	
		   			Tir.NbBulB[a] = 0;	
					CallCmdSetNbBille(a);
				}	
					Tir.modifNbCoul = 0;
		   }	
		   // Between rounds the bits go back to -1 here too: on the host, the other side's reset
		   // does not reach this value.
		   if (Tir.EtatPlayer >= 2) NetworkIndexCoul = -1;
		   // Packs the local state into the position so it travels with the transform sync: x is
		   // balls left, y the scroll and z the player state.
		   transform.position = new Vector3(Bmenu.NbBille, Tir.MultiScrol, Tir.EtatPlayer);	   
	   }   
	   
   }
   [Command]
   public virtual void CmdSetPlayName(string Pname)  { Networkplayername = Pname; }	  
   [Command]
   public virtual void CmdSetPlayScore(int Pscor)  { Networkplayerscore = Pscor; }	  
   [Command]
   public virtual void CmdSetNbBille (int PBnBil)
   {
	   // Indices outside the opponent colour array are dropped so the index can never reach past
	   // it. Each colour adds its bit to those not yet applied, so two in one frame both go over.
	   if (PBnBil < 0 || PBnBil >= Tir.NbBulAdv.Length) return;
	   NetworkIndexCoul = Math.Max(IndexCoul, 0) | 1 << PBnBil;
   }
		  
     
   /// <summary>
   /// The senders of the three commands: on the host the command runs at once, a client writes the
   /// argument and sends it under the command's hash to the host.
   /// </summary>
   public void CallCmdSetPlayName(string Pname)
   {
	   if (isServer) { CmdSetPlayName(Pname); return; }
	   NetworkWriter writer = new NetworkWriter();
	   writer.Write(Pname);
	   SendCommandInternal(kCmdCmdSetPlayName, writer);
   }
   public void CallCmdSetPlayScore(int Pscor)
   {
	   if (isServer) { CmdSetPlayScore(Pscor); return; }
	   NetworkWriter writer = new NetworkWriter();
	   writer.WritePackedUInt32((uint) Pscor);
	   SendCommandInternal(kCmdCmdSetPlayScore, writer);
   }
   public void CallCmdSetNbBille(int PBnBil)
   {
	   if (isServer) { CmdSetNbBille(PBnBil); return; }
	   NetworkWriter writer = new NetworkWriter();
	   writer.WritePackedUInt32((uint) PBnBil);
	   SendCommandInternal(kCmdCmdSetNbBille, writer);
   }

   //definition manquante dans unet 2017.1 -NEccessaire pour le patch de bottom up
	private void UNetVersion() { }

	
	/// <summary>
	/// Each setter marks its own dirty bit (1 name, 2 score, 4 colour bits); OnSerialize and
	/// OnDeserialize must use the same bits.
	/// </summary>
	public string Networkplayername
	{
	  get{ return playername;}
	  [param: In]
	  set{ SetSyncVar(value, ref playername, 1u); }
	}
	public int Networkplayerscore
	{
	  get{ return playerscore;}
	  [param: In]
	  set{ SetSyncVar(value, ref playerscore, 2u); }
	}
	public int NetworkIndexCoul
	{
	  get{ return IndexCoul;}
	  [param: In]
	  set{ SetSyncVar(value, ref IndexCoul, 4u); }
	}
		       
	protected static void InvokeCmdCmdSetPlayName(NetworkBehaviour obj, NetworkReader reader)
	{
		// Commands run only on the server; on a client it logs the call and ignores it.
		if (!NetworkServer.active)
		{
		    Debug.LogError("Command CmdSetPlayName called on client.");
		    return;
		}
		((PlayerControl) obj).CmdSetPlayName(reader.ReadString());
	}		
	protected static void InvokeCmdCmdSetPlayScore(NetworkBehaviour obj, NetworkReader reader)
	{
	   if (!NetworkServer.active)
	   {
	       Debug.LogError("Command CmdSetPlayScore called on client.");
	       return;
	   }
	   ((PlayerControl) obj).CmdSetPlayScore((int) reader.ReadPackedUInt32());
	}
	protected static void InvokeCmdCmdSetNbBille(NetworkBehaviour obj, NetworkReader reader)
	{
	   if (!NetworkServer.active)
	   {
	       Debug.LogError("Command CmdSetNbBille called on client.");
	       return;
	   }
	   ((PlayerControl) obj).CmdSetNbBille((int) reader.ReadPackedUInt32());
	}
	     
	/// <summary>
	/// The command hashes must match the ones clients use when sending, or the commands are never
	/// dispatched.
	/// </summary>
	static PlayerControl()
	{
	        kCmdCmdSetPlayName = 1310888037;
	        NetworkBehaviour.RegisterCommandDelegate(typeof (PlayerControl), kCmdCmdSetPlayName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdSetPlayName));
	        kCmdCmdSetPlayScore = 1987503096;
	        NetworkBehaviour.RegisterCommandDelegate(typeof (PlayerControl), kCmdCmdSetPlayScore, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdSetPlayScore));
	        kCmdCmdSetNbBille = -1632446812;
	        NetworkBehaviour.RegisterCommandDelegate(typeof (PlayerControl), kCmdCmdSetNbBille, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdSetNbBille));
	    	NetworkCRC.RegisterBehaviour("PlayerControl", 0);
	}
		

	
 	/// <summary>
 	/// A full sync writes all three fields with no mask. A delta writes the dirty mask once, then
 	/// only the changed fields in bit order 1, 2, 4.
 	/// </summary>
 	public override bool OnSerialize(NetworkWriter writer, bool forceAll)
	{
		    if (forceAll)
		    {
		        writer.Write(playername);
		        writer.WritePackedUInt32((uint) playerscore);
		        // IndexCoul -1 is sent as a packed uint and comes back as -1 through the int cast
		        // on read.
		        writer.WritePackedUInt32((uint) IndexCoul);
		        return true;
		    }
		    bool wroteDirtyBits = false;
		    if ((syncVarDirtyBits & 1u) != 0u)
		    {
		        if (!wroteDirtyBits)
		        {
		            writer.WritePackedUInt32(syncVarDirtyBits);
		            wroteDirtyBits = true;
		        }
		        writer.Write(playername);
		    }
		    if ((syncVarDirtyBits & 2u) != 0u)
		    {
		        if (!wroteDirtyBits)
		        {
		            writer.WritePackedUInt32(syncVarDirtyBits);
		            wroteDirtyBits = true;
		        }
		        writer.WritePackedUInt32((uint) playerscore);
		    }
		    if ((syncVarDirtyBits & 4u) != 0u)
		    {
		        if (!wroteDirtyBits)
		        {
		            writer.WritePackedUInt32(syncVarDirtyBits);
		            wroteDirtyBits = true;
		        }
		        writer.WritePackedUInt32((uint) IndexCoul);
		    }
		    if (!wroteDirtyBits) writer.WritePackedUInt32(syncVarDirtyBits);
		    return wroteDirtyBits;
	}
	
	
	public override void OnDeserialize(NetworkReader reader, bool initialState)
	{
		  if (initialState)
		  {
		        playername = reader.ReadString();
		        playerscore = (int) reader.ReadPackedUInt32();
		        IndexCoul = (int)reader.ReadPackedUInt32();
		        return;
		  }
		  // Fields must be read in the same order and under the same bits as OnSerialize writes
		  // them.
		  int dirtyBits = (int) reader.ReadPackedUInt32();
		  if ((dirtyBits & 1) != 0) playername = reader.ReadString();
		  if ((dirtyBits & 2) != 0) playerscore = (int) reader.ReadPackedUInt32();
		  if ((dirtyBits & 4) != 0) IndexCoul = (int) reader.ReadPackedUInt32();
	}
	
}
