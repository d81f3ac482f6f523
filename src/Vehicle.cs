/*
 * Drives a rideable vehicle through an inner state machine. Loop must run every frame: in Open it
 * plays the deploy animation and boards the rider at 60%, in FinishGetOn it steers the parented
 * rider into place and fires passive weapons until deadTime passes, and in Close it waits for the
 * reversed animation to end, then deactivates and detaches the vehicle. The GetOn branch of Loop
 * does nothing, so FinishGetOn must be called from outside to leave that state. Stats come from
 * the vehicle sheet of the equipment table, and the rider's skills then scale them. deadTime is
 * the shared expiry clock, moved earlier by absorbed damage and ReduceDuringTime.
 */
using UnityEngine;
using System.Collections.Generic;
using Wenzil.Console;
using FinalEngine.Sound;

public class Vehicle : GameUnit{
    
    /// <summary>
    /// Column indices into the vehicle sheet; LoadConfig casts each one to int, so their order must
    /// match the sheet's columns, and vehicleType picks the row.
    /// </summary>
    public enum EDataColumn{
        TYPE,
        TIME,
        SPEED,
        SPEED_UPDATE,
        SPEED_DOWN_UPDATE,
        BASE_DAMAGE_1,
        DAMAGE_RATIO_1,
        DAMAGE_RADIUS1,
        FREQUENCY_1,
        DAMAGE_TYPE_1,
        BULLET_SPEED_1,
        BASE_DAMAGE_2,
        DAMAGE_RATIO_2,
        DAMAGE_RADIUS2,
        FREQUENCY_2,
        DAMAGE_TYPE_2,
        BULLET_SPEED_2,
        ID,
        DEFENSE_ANGLE,
        DEFENSE_RATE,
    }

    /// <summary>
    /// Inner lifecycle read by Loop: Open, then GetOn, then FinishGetOn, then Close. GetOff and
    /// DeadOff can jump straight to Close.
    /// </summary>
    public enum EInnerState{
      Open,
      GetOn,
      FinishGetOn,
      Close,
    }

    /// <summary>
    /// How far in front of the rider Open tries to place the vehicle; the wall check reaches 0.5
    /// beyond this.
    /// </summary>
    protected float mOpenDistance;
    protected EVehicleType vehicleType;
    protected Player rider;
    /// <summary>
    /// Absolute Time.time at which Loop makes the local rider get off; GetOn and ResetDeadTime set
    /// it to now plus life.
    /// </summary>
    protected float deadTime;

    
    /// <summary>
    /// Ride length in seconds. LoadConfig overwrites it from the TIME column, and Open or
    /// SetRemoteRider then multiply it by the rider's energy skill.
    /// </summary>
    protected float life = 15.0f;
    public float speedUpdate = 4f;
    public float speedDownUpdate = 4f;
    
    //Aggressive modules about bullets
    protected float mBaseDamage1;
    /// <summary>
    /// Loaded from the table for subclasses' weapons; nothing in this class reads these values.
    /// </summary>
    protected float mDamageRatio1;
    protected float mDamageRadius1;
    protected float mAttackFrequency1;
    protected PlayerDamageType mDamageType1;
    protected float mBulletSpeed1;
    
    //Aggressive modules about rockets
    protected float mBaseDamage2;
    protected float mDamageRatio2;
    protected float mDamageRadius2;
    protected float mAttackFrequency2;
    protected PlayerDamageType mDamageType2;
    protected float mBulletSpeed2;
        
    /// <summary>
    /// Current inner state; Loop branches on it every frame.
    /// </summary>
    protected EInnerState mState;
    protected Transform mRotationTransform;
    protected List<Transform> mUpDownTransformList;
    protected GameObject mHitObject;
    protected Transform mLeftHand;
    protected Transform mRightHand;
    /// <summary>
    /// Time.time when FinishGetOn ran; Loop uses it to limit the settling motion to 2 seconds.
    /// </summary>
    protected float mFinishGetOnTime;
    public float StartMoveTime;

    /// <summary>
    /// Weapons fired on the rider's command through Attack; CoolDown and IsTypeOfLoopShooting read
    /// only the first one.
    /// </summary>
    protected List<VehicleWeapon> mAggressiveWeaponList = new List<VehicleWeapon>();
    /// <summary>
    /// Weapons that Loop fires every frame while a local rider is aboard.
    /// </summary>
    protected List<VehicleWeapon> mPassiveWeaponList = new List<VehicleWeapon>();
    /// <summary>
    /// Seat position in the vehicle's local space that Loop slides the parented rider toward.
    /// </summary>
    public Vector3 AttachedLocalPosition;
    
    //遮罩夹角
    protected int defenseAngle;
    //遮罩比率
    protected float defenseRate;

    public EVehicleType VehicleType{
        get{
            return vehicleType;
        }
    }
    
    public Transform LeftHand{
        get{
            return mLeftHand;
        }
    }
    
    public Transform RightHand{
        get{
            return mRightHand;
        }
    }
    
    /// <summary>
    /// Sound and name hooks; the base class returns empty strings, and subclasses supply real
    /// names.
    /// </summary>
    public virtual string GetNamePrefex(){
        return string.Empty;
    }
    
    public virtual string GetMoveSoundName(){
        return string.Empty;
    }
    
    public virtual string GetIdleSoundName(){
        return string.Empty;
    }
    
    protected virtual string GetOpenSoundName(){
        return string.Empty;
    }
    
    /// <summary>
    /// The base version only ends the aggressive weapons' looping sounds.
    /// </summary>
    public virtual void StopAllSound(){
        EndLoopingSound();
    }
    
    /// <summary>
    /// Must run before anything else, since it binds entityObject and entityTransform. vehicleType
    /// has to be set by then, because LoadConfig uses it as the table row.
    /// </summary>
    public virtual void Init(GameObject gObject){
        SetObject(gObject);

        mRotationTransform = entityTransform;
        
        Name = entityObject.name;
        rigidbody = entityObject.rigidbody;
        // Animations come from the child named "root", not from the vehicle object itself.
        animation = entityObject.transform.FindChild("root").animation;
        
        mState = EInnerState.Open;
        
        LoadConfig();
        Renderer[] renderers = entityObject.GetComponentsInChildren<Renderer>();
        // Every renderer's object joins the vehicle physics layer so raycasts can tell vehicle
        // parts apart.
        for (int i = 0; i < renderers.Length; i++) {
            renderers[i].gameObject.layer = PhysicsLayer.VEHICLE;
        }
    }
    
    public virtual void Loop(){
        if (mState == EInnerState.Open){
            // Boarding starts once 60% of the open animation has played, and only if the rider is
            // in a playing state; otherwise the check repeats next frame.
            if (AnimationPlayed(AnimationString.VEHICLE_OPEN, 0.6f)){
                if (rider.InPlayingState()){
                    GetOn();
                }
            }
        }else if (mState == EInnerState.GetOn){
        }else if (mState == EInnerState.FinishGetOn){
            // For 2 seconds after boarding, the rider turns toward the vehicle's forward at 3
            // radians per second and slides to the seat at 5 units per second. Mathf.Lerp clamps
            // its t, so head alpha falls from 1 to 0 over the first second and stays 0.
            if (Time.time - mFinishGetOnTime < 2.0f) {
                Vector3 targetDirection = Vector3.RotateTowards(rider.GetTransform().forward, GetForward(), 3.0f * Time.deltaTime, 10000.0f);
                rider.GetTransform().LookAt(rider.GetPosition() + targetDirection);
                Vector3 pos = Vector3.MoveTowards(rider.GetTransform().localPosition, AttachedLocalPosition, 5.0f * Time.deltaTime);
                rider.GetTransform().localPosition = pos;
                if (rider.IsLocal()) {
                    HideHead(Mathf.Lerp(1,0,Time.time - mFinishGetOnTime));
                }
            }
            
            // Expiry only forces a local rider off. The return skips weapon fire and effect
            // cleanup for that frame, remote or local.
            if(Time.time > deadTime){
                if (rider.IsLocal()) {
                    GetOff();
                }
                
                return;
            }
            
            //VehicleWeapon
            if (rider.IsLocal()) {
                // Passive weapons run their own Attack every frame; any cooldown lives inside
                // VehicleWeapon.
                foreach (var weapon in mPassiveWeaponList){
                    weapon.Attack();
                }
            }
            AutoDestroyGunEffect();
        }else if (mState == EInnerState.Close){
            // Runs once the reversed open animation finishes. Clearing rider.mVehicle detaches the
            // rider, and the local HUD gets the hand weapon's aim sprite back.
            if (IsAnimationFinish()) {
				entityObject.SetActive(false);
                rider.mVehicle = null;
                if (rider.IsLocal()&&HUDBase.instance!=null)
                { 
                    HUDBase.instance.m_Aim.ChangeWeapon(rider.GetWeapon().AimSpriteString);
                }
            }
        }
    }
    
    /// <summary>
    /// Reads every stat from the row indexed by vehicleType. Damage types are stored as floats, so
    /// they are cast to int before becoming the enum.
    /// </summary>
    public virtual void LoadConfig(){
        GameDataTable dt = GameDataManager.GetInstance().GetGameDataTable(DataFileName.EQUIPMENT, DataSheetName.VEHICLE);
        // Loading resets life and Speed to the table values, so skill bonuses applied before this
        // call are lost.
        life = dt.GetFloat((int)vehicleType, (int)EDataColumn.TIME);
        Speed = dt.GetFloat((int)vehicleType, (int)EDataColumn.SPEED);
        speedUpdate = dt.GetFloat((int)vehicleType, (int)EDataColumn.SPEED_UPDATE);
        speedDownUpdate = dt.GetFloat((int)vehicleType, (int)EDataColumn.SPEED_DOWN_UPDATE);
        
        mBaseDamage1 = dt.GetFloat((int)vehicleType, (int)EDataColumn.BASE_DAMAGE_1);
        mDamageRatio1 = dt.GetFloat((int)vehicleType, (int)EDataColumn.DAMAGE_RATIO_1);
        mDamageRadius1 = dt.GetFloat((int)vehicleType, (int)EDataColumn.DAMAGE_RADIUS1);
        mAttackFrequency1 = dt.GetFloat((int)vehicleType, (int)EDataColumn.FREQUENCY_1);
        mDamageType1 = (PlayerDamageType)(int)dt.GetFloat((int)vehicleType, (int)EDataColumn.DAMAGE_TYPE_1);
        mBulletSpeed1 = dt.GetFloat((int)vehicleType, (int)EDataColumn.BULLET_SPEED_1);
        
        mBaseDamage2 = dt.GetFloat((int)vehicleType, (int)EDataColumn.BASE_DAMAGE_2);
        mDamageRatio2 = dt.GetFloat((int)vehicleType, (int)EDataColumn.DAMAGE_RATIO_2);
        mDamageRadius2 = dt.GetFloat((int)vehicleType, (int)EDataColumn.DAMAGE_RADIUS2);
        mAttackFrequency2 = dt.GetFloat((int)vehicleType, (int)EDataColumn.FREQUENCY_2);
        mDamageType2 = (PlayerDamageType)(int)dt.GetFloat((int)vehicleType, (int)EDataColumn.DAMAGE_TYPE_2);
        mBulletSpeed2 = dt.GetFloat((int)vehicleType, (int)EDataColumn.BULLET_SPEED_2);
        
        defenseAngle = dt.GetInt((int)vehicleType, (int) EDataColumn.DEFENSE_ANGLE);
        defenseRate = dt.GetFloat((int)vehicleType, (int) EDataColumn.DEFENSE_RATE);
    }
    
    public void SetRemoteRider(RemotePlayer player){
        rider = player;
        player.mVehicle = this;
        entityObject.transform.position = player.GetPosition();
        entityObject.transform.eulerAngles = player.GetTransform().eulerAngles;
        // Applies the same skill bonuses as Open. Example: life 15 with an energy skill of 0.2
        // gives 15 × 1.2 = 18 seconds.
        Speed += player.GetSkills().GetSkill(SkillsType.VEHICLE_SPEED);
        life = life * (1 + player.GetSkills().GetSkill(SkillsType.VEHICLE_ENERGY));
        //手持枪停止开火
        if (player.GetWeapon() != null){
            player.GetWeapon().StopFire();
            player.GetWeapon().StopSound();
        }
    }
    
    public virtual void Open(Player player){
        rider = player;
        player.mVehicle = this;
        if (rider != null){
            //避免落到地下
            Vector3 aboveForward = rider.GetTransform().position + rider.GetTransform().forward * mOpenDistance + Vector3.up * 2;
            // The first ray starts 2 units above a point mOpenDistance ahead and looks down 5
            // units for floor. The second ray starts 1 unit above the rider and looks forward for
            // walls. The vehicle sits on the found floor only if there is floor and no wall;
            // otherwise it drops at the rider's feet.
            Ray aboveRay = new Ray(aboveForward,Vector3.down);
            Ray horiRay = new Ray(rider.GetTransform().position + Vector3.up, rider.GetTransform().forward);
            RaycastHit hitInfo;
            //有没有地面
            if (Physics.Raycast(aboveRay, out hitInfo, 5.0f,1<<PhysicsLayer.FLOOR) && !Physics.Raycast(horiRay, mOpenDistance + 0.5f, 1 << PhysicsLayer.WALL_AGAINST_PALYER | 1 << PhysicsLayer.TRANSPARENT_WALL))
            {
                // The 0.1 lift keeps the vehicle just above the hit surface.
                GetTransform().position = hitInfo.point + new Vector3(0,0.1f,0);
            }
            else
            {
                GetTransform().position = rider.GetTransform().position + new Vector3(0, 0.1f, 0);
                Debug.Log("载具下面没有地面,或者中间有墙。");
            }

            GetTransform().localRotation = rider.GetTransform().localRotation;
            Speed += player.GetSkills().GetSkill(SkillsType.VEHICLE_SPEED);
            life = life * (1 + player.GetSkills().GetSkill(SkillsType.VEHICLE_ENERGY));
        }
        
        // Plays forward at speed 1 from the start. The rider stays frozen until Loop reaches 60%
        // and calls GetOn.
        PlayAnimation(AnimationString.VEHICLE_OPEN, WrapMode.ClampForever, 0.5f, 1);
        AudioManager.GetInstance().PlaySoundSingleAt(GetOpenSoundName(),GetTransform().position);
        rider.SetState(Player.FREEZE_STATE);
    }
    
    public void ResetDeadTime(){
        deadTime = Time.time + life;
    }
    
    /// <summary>
    /// Starts the ride timer and turns off the rider's CharacterController so it cannot fight the
    /// parenting. It also widens the nav obstacle to 2, which GetOff puts back to 1. InitWeapons is
    /// the subclass hook that fills the weapon lists.
    /// </summary>
    public virtual void GetOn(){
        mState = EInnerState.GetOn;
        deadTime = Time.time + life;

        rider.GetObject().layer = PhysicsLayer.DEFAULT;
        rider.SetState(Player.GET_ON_CARRIER_STATE);
        rider.GetWeapon().GunOff();
        
        rider.StopWalkSound();
        
        rider.GetCharacterController().enabled = false;
        if (rider.GetNavMeshObstacle() != null) {
            rider.GetNavMeshObstacle().radius = 2.0f;
        }
        
        InitWeapons();
    }
    
    /// <summary>
    /// mHitObject is not assigned in this class, so a subclass must set it before this runs. Local
    /// riders get the player layer and a get-on message in multiplayer; remote riders get the
    /// remote-player layer.
    /// </summary>
    public virtual void FinishGetOn(){
        mFinishGetOnTime = Time.time;
        mState = EInnerState.FinishGetOn;
        if (rider.IsLocal()){
            HUDBase.instance.HideShowVehicleGetOff(true);
            mHitObject.layer = PhysicsLayer.PLAYER;
            mHitObject.tag = TagName.VEHICLE_ROOT;
            
            if (GameApp.GetInstance().GetGameMode().IsMultiPlayer()) {
                PlayerGetOnVehicleRequest requestToSever = new PlayerGetOnVehicleRequest(vehicleType);
                GameApp.GetInstance().GetNetworkManager().SendRequest(requestToSever);
            }
        }else{
            mHitObject.layer = PhysicsLayer.REMOTE_PLAYER;
            mHitObject.tag = TagName.VEHICLE_ROOT;
        }
        
        // Parenting happens after the layers are set. From here on, Loop's FinishGetOn branch
        // moves the rider in local space.
        AttachRider();
        
        if (rider.IsLocal() && HUDBase.instance != null)
        {
            // The aim sprite is chosen from the rider's vehicle state; any other state leaves the
            // current sprite.
            if (rider.mVehicleState == EPlayerVehicleState.CARRIER)
            {
                HUDBase.instance.m_Aim.ChangeWeapon("front star12");
            }
            else if (rider.mVehicleState == EPlayerVehicleState.CANNON)
            {
                HUDBase.instance.m_Aim.ChangeWeapon("front star13");
            }
        }
    }
    
    /// <summary>
    /// Snaps the vehicle onto the rider, then parents the rider, so the rider starts at local zero
    /// before Loop slides it to AttachedLocalPosition.
    /// </summary>
    public virtual void AttachRider(){
        if (rider != null){
            GetTransform().position = rider.GetTransform().position;
            GetTransform().rotation = rider.GetTransform().rotation;
            rider.GetTransform().parent = GetTransform();
        }
    }
    
    protected virtual void InitWeapons(){
    }
    
    public virtual void GetOff(){
        //避免立即关闭动画
        if (mState == EInnerState.Open){
            // When getting off mid-open, the reverse starts from the current point rather than the
            // end. The speed overload resets normalizedTime to 1, so it is saved and restored; for
            // example, 40% open closes from 0.4.
            float percent = animation[AnimationString.VEHICLE_OPEN].normalizedTime;
            PlayAnimation(AnimationString.VEHICLE_OPEN,WrapMode.ClampForever,0.5f,-2);
            animation[AnimationString.VEHICLE_OPEN].normalizedTime = percent;
        }else{
            PlayAnimation(AnimationString.VEHICLE_OPEN,WrapMode.ClampForever,0.5f,-2);
        }
        
        // Close lets Loop deactivate the vehicle once the reverse finishes.
        mState = EInnerState.Close;
        
        rider.mVehicleState = EPlayerVehicleState.NONE;
        StopAllSound();
        StopGunEffect();
        
        rider.SetState(Player.GET_OFF_CARRIER_STATE);
        rider.GetTransform().parent = null;
        rider.GetCharacterController().enabled = true;
        if (rider.GetNavMeshObstacle() != null) {
            rider.GetNavMeshObstacle().radius = 1.0f;
        }
        
        mHitObject.layer = PhysicsLayer.DEFAULT;
        
        //恢复玩家视角
        if (rider.IsLocal()){
            // Casts from 1 unit above the rider down 5 units, so floor up to 4 units below the
            // feet is found and the rider is set 0.1 above it; with no hit the rider stays put.
            Ray ray = new Ray(rider.GetPosition() + new Vector3(0,1.0f,0), Vector3.down);
            RaycastHit hitInfo;
            if (Physics.Raycast(ray, out hitInfo, 5.0f, 1 << PhysicsLayer.FLOOR)) {
                rider.GetTransform().position = hitInfo.point + new Vector3(0,0.1f,0);
            }
            rider.GetObject().layer = PhysicsLayer.PLAYER;
            HUDBase.instance.HideShowVehicleGetOff(false);
            GameApp.GetInstance().GetGameWorld().GetCamera().ChangeTarget(rider.GetTransform());
                        
            if (GameApp.GetInstance().GetGameMode().IsMultiPlayer()) {
                // The flag is true here and false in DeadOff.
                VehicleGetOffRequest request = new VehicleGetOffRequest(true);
                GameApp.GetInstance().GetNetworkManager().SendRequest(request);
            }
            
            if (rider.IsLocal() && HUDBase.instance != null)
            {
                HUDBase.instance.m_Aim.ChangeWeapon(rider.GetWeapon().AimSpriteString);
            }
            
        }
        else{
            rider.GetObject().layer = PhysicsLayer.REMOTE_PLAYER;
            ((RemotePlayer)rider).GetInterpolation().SetTransform( rider.GetTransform() );
        }
    }
    
    /// <summary>
    /// Unlike GetOff, this hides the vehicle at once with an explosion effect, skips the reverse
    /// animation and does not change the rider's state.
    /// </summary>
    public virtual void DeadOff(){
        
        GameObject effectPrefab = Resources.Load("_Old/_Effect/RPG_EXP_87") as GameObject;
        GameObject.Instantiate(effectPrefab,GetPosition(),Quaternion.identity);
    

        // Because the object is already inactive, the Close branch of Loop is not what hides it
        // here.
        mState = EInnerState.Close;
        rider.mVehicleState = EPlayerVehicleState.NONE;
        entityObject.SetActive(false);
        
        StopAllSound();
        StopGunEffect();

        rider.GetTransform().parent = null;
        rider.GetCharacterController().enabled = true;
        if (rider.GetNavMeshObstacle() != null) {
            rider.GetNavMeshObstacle().radius = 1.0f;
        }
        
        mHitObject.layer = PhysicsLayer.DEFAULT;
        
        //恢复玩家视角
        if (rider.IsLocal()){
            Ray ray = new Ray(rider.GetPosition() + new Vector3(0,1.0f,0), Vector3.down);
            RaycastHit hitInfo;
            if (Physics.Raycast(ray, out hitInfo, 5.0f, 1 << PhysicsLayer.FLOOR)) {
                rider.GetTransform().position = hitInfo.point + new Vector3(0,0.1f,0);
            }
            rider.GetObject().layer = PhysicsLayer.PLAYER;
            HUDBase.instance.HideShowVehicleGetOff(false);

            GameApp.GetInstance().GetGameWorld().GetCamera().ChangeTarget(rider.GetTransform());
            if (rider.IsLocal() && HUDBase.instance != null)
            {
                HUDBase.instance.m_Aim.ChangeWeapon(rider.GetWeapon().AimSpriteString);
            }
            if (GameApp.GetInstance().GetGameMode().IsMultiPlayer()) {
                VehicleGetOffRequest request = new VehicleGetOffRequest(false);
                GameApp.GetInstance().GetNetworkManager().SendRequest(request);
            }
        }
        else{
            rider.GetObject().layer = PhysicsLayer.REMOTE_PLAYER;
            ((RemotePlayer)rider).GetInterpolation().SetTransform( rider.GetTransform() );
        }
    }
    
    public virtual void Move(Vector3 motion){
        if (cc != null){
            // Does nothing when cc is null; the motion is scaled by Speed and frame time.
            cc.Move(motion * Speed * Time.deltaTime);
        }
    }
    
    public virtual bool IsPlayingAnimation(string name){
        return animation.IsPlaying(name);
    }
    
    /// <summary>
    /// A negative speed plays the clip backwards, so normalizedTime starts at 1; otherwise it
    /// starts at 0.
    /// </summary>
    public void PlayAnimation(string name,WrapMode mode,float blendTime,float speed){
        PlayAnimation(name,mode,blendTime);
        animation[name].speed = speed;
        if (speed < 0.0f) {
            animation[name].normalizedTime = 1.0f;
        } else {
            animation[name].normalizedTime = 0;
        }
    }
    
    public virtual void PlayAnimation(string name, WrapMode mode, float blendTime) {
        // A ClampForever clip that is still playing and not yet finished is left alone, so
        // repeated calls don't restart it.
        if (animation.IsPlaying(name) && mode == WrapMode.ClampForever && !AnimationPlayed(name, 1.0f)) {
            return;
        }
        
        animation[name].wrapMode = mode;
        animation.CrossFade(name,blendTime);
        CurrentAnimationName = name;
    }
    
    public virtual void PlayAnimation(string name,WrapMode mode){
        PlayAnimation(name,mode,0.2f);
    }
    
    public virtual void PlayAnimationWithoutBlend(string name, WrapMode mode) {
        if (animation.IsPlaying(name) && mode == WrapMode.ClampForever && !AnimationPlayed(name, 1.0f)) {
            return;
        }
        
        animation[name].wrapMode = mode;
        animation.Play(name);
        CurrentAnimationName = name;
    }
    
    public virtual void PlayAnimationAllLayers(string name, WrapMode mode) {
        // Unlike the other overloads, any ClampForever clip already playing is kept, even after it
        // has finished.
        if (animation.IsPlaying(name) && mode == WrapMode.ClampForever) {
            return;
        }
        
        animation[name].wrapMode = mode;
        animation.CrossFade(name, 0.1f, PlayMode.StopAll);
        CurrentAnimationName = name;
    }

    public virtual void StopAnimation(string name){
        animation.Stop(name);
    }
    
    public bool AnimationPlayed(string name,float percent) {
        if (animation[name] == null) {
            return false;
        }
        // Forward clips compare time with length × percent; reversed clips compare it with length
        // × (1 − percent). Example: a 2 s clip at 0.6 counts as played at time ≥ 1.2 forward, or
        // time ≤ 0.8 backward. An unknown clip name returns false.
        if (animation[name].speed >= 0.0f) {
            if (animation[name].time >= animation[name].clip.length * percent) {
                return true;
            }
        }else{
            if (animation[name].time <= animation[name].clip.length * (1 - percent)) {
                return true;
            }
        }
        return false;
    }
    //*****
    //Weapons
    //*****
    public bool CoolDown(){
        // Only the first aggressive weapon's cooldown counts; with no weapons this returns false.
        if (mAggressiveWeaponList.Count > 0) {
            return mAggressiveWeaponList[0].CoolDown();
        }else{
            return false;
        }
    }
    
    public bool IsTypeOfLoopShooting() {
        if (mAggressiveWeaponList.Count > 0) {
            return mAggressiveWeaponList[0].IsTypeOfLoopShooting();
        }else{
            return false;
        }
    }
    
    public void Attack(){
        foreach (var weapon in mAggressiveWeaponList){
            weapon.Attack();
        }
    }
    
    public void StartLoopingSound(){
        foreach (var weapon in mAggressiveWeaponList){
            weapon.StartLoopingSound();
        }
    }
    
    public void EndLoopingSound(){
        foreach (var weapon in mAggressiveWeaponList){
            weapon.EndLoopingSound();
        }
    }
    
    public void CreateTrajectory(){
        foreach (var weapon in mAggressiveWeaponList){
            weapon.CreateTrajectory();
        }
    }
    
    /// <summary>
    /// Stops effects on both weapon lists, whereas the sound and attack helpers use only the
    /// aggressive list.
    /// </summary>
    public void StopGunEffect() {
        foreach (var weapon in mAggressiveWeaponList) {
            weapon.StopGunEffect();
        }
        
        foreach (var weapon in mPassiveWeaponList) {
            weapon.StopGunEffect();
        }
    }

    public void AutoDestroyGunEffect()
    {
        foreach (var weapon in mAggressiveWeaponList)
        {
            weapon.AutoDestroyGunEffect();
        }
        
        foreach (var weapon in mPassiveWeaponList)
        {
            weapon.AutoDestroyGunEffect();
        }
    }   
    
    public Transform GetRotationTransform(){
        return mRotationTransform;
    }
    
    public virtual void AdjustAnimationInLateUpdate(float deltaTime){
    }
    
    public virtual Vector3 GetForward(){
        return entityTransform.forward;
    }
    
    public virtual void HideHead(float alpha){
    }
    
    public virtual float GetRemainTimePercentage() {
        // Example: life 20 with 5 seconds left gives 0.25; the value goes negative after expiry.
        return (deadTime - Time.time) / life;
    }
         
    //检查是否伤害能被载具吸收
    public virtual bool AbsorbDamage(int damage, Vector3 attackerPosition) {
        // A 360 angle absorbs every hit without shortening the ride. Otherwise a hit is absorbed
        // if the attacker is within half the angle of the rider's forward; integer division makes
        // 45 into 22. The ride then loses damage / MaxHp divided by rate/100 seconds: 50 damage,
        // 200 MaxHp and rate 50 cost 0.25 / 0.5 = 0.5 seconds.
        if (defenseAngle == 360) {
            return true;
        }
        if (defenseAngle > 0 && Vector3.Angle(attackerPosition - rider.GetPosition(), rider.GetTransform().forward) <= defenseAngle / 2) {
            float attackPercentage = (float)damage / (float)rider.MaxHp;
            deadTime -= (attackPercentage / (defenseRate / 100));
            return true;
        }
        return false;
    }
    
    public virtual void ReduceDuringTime(float reducedTime) {
        // Shortens the ride directly and shows the rider's defense feedback.
        deadTime -= reducedTime;
        rider.ShowDefent();
    }
    
    public float GetDeadTime() {
        
        return deadTime;
    }
    
    public virtual void ShowHead() {
    }
    
    public virtual float GetDeltaHeight(){
        return 0.0f;
    }
}
