namespace CALRIVEX.control.GUI.MainWindow.Properties {
    
    
    /// <summary>
    ///   Strongly typed access to the controller's strings (messages, dialog texts and buttons).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CALRIVEX.control.GUI.MainWindow.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string msg1100 {
            get {
                return ResourceManager.GetString("msg1100", resourceCulture);
            }
        }
        
        public static string msg1419 {
            get {
                return ResourceManager.GetString("msg1419", resourceCulture);
            }
        }
        
        public static string msg1718 {
            get {
                return ResourceManager.GetString("msg1718", resourceCulture);
            }
        }
        
        public static string msg4046 {
            get {
                return ResourceManager.GetString("msg4046", resourceCulture);
            }
        }
        
        public static string msg4047 {
            get {
                return ResourceManager.GetString("msg4047", resourceCulture);
            }
        }
        
        public static string msg4048 {
            get {
                return ResourceManager.GetString("msg4048", resourceCulture);
            }
        }
        
        public static string msg4049 {
            get {
                return ResourceManager.GetString("msg4049", resourceCulture);
            }
        }
        
        public static string msg4050 {
            get {
                return ResourceManager.GetString("msg4050", resourceCulture);
            }
        }
        
        public static string msg4054 {
            get {
                return ResourceManager.GetString("msg4054", resourceCulture);
            }
        }
        
        public static string msg4056 {
            get {
                return ResourceManager.GetString("msg4056", resourceCulture);
            }
        }
        
        public static string msg4058 {
            get {
                return ResourceManager.GetString("msg4058", resourceCulture);
            }
        }
        
        public static string msg4144 {
            get {
                return ResourceManager.GetString("msg4144", resourceCulture);
            }
        }
        
        public static string msg4145 {
            get {
                return ResourceManager.GetString("msg4145", resourceCulture);
            }
        }
        
        public static string msg4146 {
            get {
                return ResourceManager.GetString("msg4146", resourceCulture);
            }
        }
        
        public static string msg4147 {
            get {
                return ResourceManager.GetString("msg4147", resourceCulture);
            }
        }
        
        public static string msg4148 {
            get {
                return ResourceManager.GetString("msg4148", resourceCulture);
            }
        }
        
        public static string msg4149 {
            get {
                return ResourceManager.GetString("msg4149", resourceCulture);
            }
        }
        
        public static string msg4150 {
            get {
                return ResourceManager.GetString("msg4150", resourceCulture);
            }
        }
        
        public static string msg4151 {
            get {
                return ResourceManager.GetString("msg4151", resourceCulture);
            }
        }
        
        public static string msg4301 {
            get {
                return ResourceManager.GetString("msg4301", resourceCulture);
            }
        }
        
        public static string msg4302 {
            get {
                return ResourceManager.GetString("msg4302", resourceCulture);
            }
        }
        
        public static string msg4303 {
            get {
                return ResourceManager.GetString("msg4303", resourceCulture);
            }
        }
        
        public static string msg4304 {
            get {
                return ResourceManager.GetString("msg4304", resourceCulture);
            }
        }
        
        public static string msg4305 {
            get {
                return ResourceManager.GetString("msg4305", resourceCulture);
            }
        }
        
        public static string msg4306 {
            get {
                return ResourceManager.GetString("msg4306", resourceCulture);
            }
        }
        
        public static string msg4307 {
            get {
                return ResourceManager.GetString("msg4307", resourceCulture);
            }
        }
        
        public static string msg4308 {
            get {
                return ResourceManager.GetString("msg4308", resourceCulture);
            }
        }
        
        public static string msg4309 {
            get {
                return ResourceManager.GetString("msg4309", resourceCulture);
            }
        }
        
        public static string msg4310 {
            get {
                return ResourceManager.GetString("msg4310", resourceCulture);
            }
        }
        
        public static string msg4311 {
            get {
                return ResourceManager.GetString("msg4311", resourceCulture);
            }
        }
        
        public static string msg4312 {
            get {
                return ResourceManager.GetString("msg4312", resourceCulture);
            }
        }
        
        public static string msg4313 {
            get {
                return ResourceManager.GetString("msg4313", resourceCulture);
            }
        }
        
        public static string msg4314 {
            get {
                return ResourceManager.GetString("msg4314", resourceCulture);
            }
        }
        
        public static string msg4315 {
            get {
                return ResourceManager.GetString("msg4315", resourceCulture);
            }
        }
        
        public static string msg4316 {
            get {
                return ResourceManager.GetString("msg4316", resourceCulture);
            }
        }
        
        public static string msg4317 {
            get {
                return ResourceManager.GetString("msg4317", resourceCulture);
            }
        }
        
        public static string msg4318 {
            get {
                return ResourceManager.GetString("msg4318", resourceCulture);
            }
        }
        
        public static string msg4319 {
            get {
                return ResourceManager.GetString("msg4319", resourceCulture);
            }
        }
        
        public static string msg4320 {
            get {
                return ResourceManager.GetString("msg4320", resourceCulture);
            }
        }
        
        public static string msg4321 {
            get {
                return ResourceManager.GetString("msg4321", resourceCulture);
            }
        }
        
        public static string msg4322 {
            get {
                return ResourceManager.GetString("msg4322", resourceCulture);
            }
        }
        
        public static string msg4323 {
            get {
                return ResourceManager.GetString("msg4323", resourceCulture);
            }
        }
        
        public static string msg4324 {
            get {
                return ResourceManager.GetString("msg4324", resourceCulture);
            }
        }
        
        public static string msg4325 {
            get {
                return ResourceManager.GetString("msg4325", resourceCulture);
            }
        }
        
        public static string msg4326 {
            get {
                return ResourceManager.GetString("msg4326", resourceCulture);
            }
        }
        
        public static string msg4327 {
            get {
                return ResourceManager.GetString("msg4327", resourceCulture);
            }
        }
        
        public static string msg4328 {
            get {
                return ResourceManager.GetString("msg4328", resourceCulture);
            }
        }
        
        public static string msg4329 {
            get {
                return ResourceManager.GetString("msg4329", resourceCulture);
            }
        }
        
        public static string msg4330 {
            get {
                return ResourceManager.GetString("msg4330", resourceCulture);
            }
        }
        
        public static string msg4331 {
            get {
                return ResourceManager.GetString("msg4331", resourceCulture);
            }
        }
        
        public static string msg4332 {
            get {
                return ResourceManager.GetString("msg4332", resourceCulture);
            }
        }
        
        public static string msg4333 {
            get {
                return ResourceManager.GetString("msg4333", resourceCulture);
            }
        }
        
        public static string msg4334 {
            get {
                return ResourceManager.GetString("msg4334", resourceCulture);
            }
        }
        
        public static string msg4335 {
            get {
                return ResourceManager.GetString("msg4335", resourceCulture);
            }
        }
        
        public static string msg4336 {
            get {
                return ResourceManager.GetString("msg4336", resourceCulture);
            }
        }
        
        public static string msg4337 {
            get {
                return ResourceManager.GetString("msg4337", resourceCulture);
            }
        }
        
        public static string msg4338 {
            get {
                return ResourceManager.GetString("msg4338", resourceCulture);
            }
        }
        
        public static string msg4339 {
            get {
                return ResourceManager.GetString("msg4339", resourceCulture);
            }
        }
        
        public static string msg4340 {
            get {
                return ResourceManager.GetString("msg4340", resourceCulture);
            }
        }
        
        public static string msg4341 {
            get {
                return ResourceManager.GetString("msg4341", resourceCulture);
            }
        }
        
        public static string msg4342 {
            get {
                return ResourceManager.GetString("msg4342", resourceCulture);
            }
        }
        
        public static string msg4343 {
            get {
                return ResourceManager.GetString("msg4343", resourceCulture);
            }
        }
        
        public static string msg4344 {
            get {
                return ResourceManager.GetString("msg4344", resourceCulture);
            }
        }
        
        public static string msg4345 {
            get {
                return ResourceManager.GetString("msg4345", resourceCulture);
            }
        }
        
        public static string msg4346 {
            get {
                return ResourceManager.GetString("msg4346", resourceCulture);
            }
        }
        
        public static string msg4347 {
            get {
                return ResourceManager.GetString("msg4347", resourceCulture);
            }
        }
        
        public static string msg4348 {
            get {
                return ResourceManager.GetString("msg4348", resourceCulture);
            }
        }
        
        public static string msg4349 {
            get {
                return ResourceManager.GetString("msg4349", resourceCulture);
            }
        }
        
        public static string msg4350 {
            get {
                return ResourceManager.GetString("msg4350", resourceCulture);
            }
        }
        
        public static string msg4351 {
            get {
                return ResourceManager.GetString("msg4351", resourceCulture);
            }
        }
        
        public static string msg4352 {
            get {
                return ResourceManager.GetString("msg4352", resourceCulture);
            }
        }
        
        public static string msg4353 {
            get {
                return ResourceManager.GetString("msg4353", resourceCulture);
            }
        }
        
        public static string msg4354 {
            get {
                return ResourceManager.GetString("msg4354", resourceCulture);
            }
        }
        
        public static string msg4355 {
            get {
                return ResourceManager.GetString("msg4355", resourceCulture);
            }
        }
        
        public static string msg4356 {
            get {
                return ResourceManager.GetString("msg4356", resourceCulture);
            }
        }
        
        public static string msg4357 {
            get {
                return ResourceManager.GetString("msg4357", resourceCulture);
            }
        }
        
        public static string msg4358 {
            get {
                return ResourceManager.GetString("msg4358", resourceCulture);
            }
        }
        
        public static string msg4359 {
            get {
                return ResourceManager.GetString("msg4359", resourceCulture);
            }
        }
        
        public static string msg4360 {
            get {
                return ResourceManager.GetString("msg4360", resourceCulture);
            }
        }
        
        public static string msg4361 {
            get {
                return ResourceManager.GetString("msg4361", resourceCulture);
            }
        }
        
        public static string msg4362 {
            get {
                return ResourceManager.GetString("msg4362", resourceCulture);
            }
        }
        
        public static string msg4363 {
            get {
                return ResourceManager.GetString("msg4363", resourceCulture);
            }
        }
        
        public static string msg4364 {
            get {
                return ResourceManager.GetString("msg4364", resourceCulture);
            }
        }
        
        public static string msg4365 {
            get {
                return ResourceManager.GetString("msg4365", resourceCulture);
            }
        }
        
        public static string msg4366 {
            get {
                return ResourceManager.GetString("msg4366", resourceCulture);
            }
        }
        
        public static string msg4367 {
            get {
                return ResourceManager.GetString("msg4367", resourceCulture);
            }
        }
        
        public static string msg4368 {
            get {
                return ResourceManager.GetString("msg4368", resourceCulture);
            }
        }
        
        public static string msg4369 {
            get {
                return ResourceManager.GetString("msg4369", resourceCulture);
            }
        }
        
        public static string msg4370 {
            get {
                return ResourceManager.GetString("msg4370", resourceCulture);
            }
        }
        
        public static string msg4371 {
            get {
                return ResourceManager.GetString("msg4371", resourceCulture);
            }
        }
        
        public static string msg4372 {
            get {
                return ResourceManager.GetString("msg4372", resourceCulture);
            }
        }
        
        public static string msg4373 {
            get {
                return ResourceManager.GetString("msg4373", resourceCulture);
            }
        }
        
        public static string msg4374 {
            get {
                return ResourceManager.GetString("msg4374", resourceCulture);
            }
        }
        
        public static string msg4375 {
            get {
                return ResourceManager.GetString("msg4375", resourceCulture);
            }
        }
        
        public static string msg4376 {
            get {
                return ResourceManager.GetString("msg4376", resourceCulture);
            }
        }
        
        public static string msg4377 {
            get {
                return ResourceManager.GetString("msg4377", resourceCulture);
            }
        }
        
        public static string msg4378 {
            get {
                return ResourceManager.GetString("msg4378", resourceCulture);
            }
        }
        
        public static string msg4379 {
            get {
                return ResourceManager.GetString("msg4379", resourceCulture);
            }
        }
        
        public static string msg4380 {
            get {
                return ResourceManager.GetString("msg4380", resourceCulture);
            }
        }
        
        public static string msg4381 {
            get {
                return ResourceManager.GetString("msg4381", resourceCulture);
            }
        }
        
        public static string msg4382 {
            get {
                return ResourceManager.GetString("msg4382", resourceCulture);
            }
        }
        
        public static string msg4383 {
            get {
                return ResourceManager.GetString("msg4383", resourceCulture);
            }
        }
        
        public static string msg4384 {
            get {
                return ResourceManager.GetString("msg4384", resourceCulture);
            }
        }
        
        public static string msg4385 {
            get {
                return ResourceManager.GetString("msg4385", resourceCulture);
            }
        }
        
        public static string msg4386 {
            get {
                return ResourceManager.GetString("msg4386", resourceCulture);
            }
        }
        
        public static string msg4387 {
            get {
                return ResourceManager.GetString("msg4387", resourceCulture);
            }
        }
        
        public static string msg4388 {
            get {
                return ResourceManager.GetString("msg4388", resourceCulture);
            }
        }
        
        public static string msg4389 {
            get {
                return ResourceManager.GetString("msg4389", resourceCulture);
            }
        }
        
        public static string msg4390 {
            get {
                return ResourceManager.GetString("msg4390", resourceCulture);
            }
        }
        
        public static string msg4391 {
            get {
                return ResourceManager.GetString("msg4391", resourceCulture);
            }
        }
        
        public static string msg4392 {
            get {
                return ResourceManager.GetString("msg4392", resourceCulture);
            }
        }
        
        public static string msg4393 {
            get {
                return ResourceManager.GetString("msg4393", resourceCulture);
            }
        }
        
        public static string msg4394 {
            get {
                return ResourceManager.GetString("msg4394", resourceCulture);
            }
        }
        
        public static string msg4395 {
            get {
                return ResourceManager.GetString("msg4395", resourceCulture);
            }
        }
        
        public static string msg4396 {
            get {
                return ResourceManager.GetString("msg4396", resourceCulture);
            }
        }
        
        public static string msg4397 {
            get {
                return ResourceManager.GetString("msg4397", resourceCulture);
            }
        }
        
        public static string msg4398 {
            get {
                return ResourceManager.GetString("msg4398", resourceCulture);
            }
        }
        
        public static string msg4399 {
            get {
                return ResourceManager.GetString("msg4399", resourceCulture);
            }
        }
        
        public static string msg4400 {
            get {
                return ResourceManager.GetString("msg4400", resourceCulture);
            }
        }
        
        public static string msg4401 {
            get {
                return ResourceManager.GetString("msg4401", resourceCulture);
            }
        }
        
        public static string msg4402 {
            get {
                return ResourceManager.GetString("msg4402", resourceCulture);
            }
        }
        
        public static string msg4403 {
            get {
                return ResourceManager.GetString("msg4403", resourceCulture);
            }
        }
        
        public static string msg4404 {
            get {
                return ResourceManager.GetString("msg4404", resourceCulture);
            }
        }
        
        public static string msg4405 {
            get {
                return ResourceManager.GetString("msg4405", resourceCulture);
            }
        }
        
        public static string msg4406 {
            get {
                return ResourceManager.GetString("msg4406", resourceCulture);
            }
        }
        
        public static string msg4407 {
            get {
                return ResourceManager.GetString("msg4407", resourceCulture);
            }
        }
        
        public static string msg4408 {
            get {
                return ResourceManager.GetString("msg4408", resourceCulture);
            }
        }
        
        public static string msg4409 {
            get {
                return ResourceManager.GetString("msg4409", resourceCulture);
            }
        }
        
        public static string msg4410 {
            get {
                return ResourceManager.GetString("msg4410", resourceCulture);
            }
        }
        
        public static string msg4411 {
            get {
                return ResourceManager.GetString("msg4411", resourceCulture);
            }
        }
        
        public static string msg4412 {
            get {
                return ResourceManager.GetString("msg4412", resourceCulture);
            }
        }
        
        public static string msg4413 {
            get {
                return ResourceManager.GetString("msg4413", resourceCulture);
            }
        }
        
        public static string msg4414 {
            get {
                return ResourceManager.GetString("msg4414", resourceCulture);
            }
        }
        
        public static string msg4415 {
            get {
                return ResourceManager.GetString("msg4415", resourceCulture);
            }
        }
        
        public static string msg4416 {
            get {
                return ResourceManager.GetString("msg4416", resourceCulture);
            }
        }
        
        public static string msg4417 {
            get {
                return ResourceManager.GetString("msg4417", resourceCulture);
            }
        }
        
        public static string msg4418 {
            get {
                return ResourceManager.GetString("msg4418", resourceCulture);
            }
        }
        
        public static string msg4419 {
            get {
                return ResourceManager.GetString("msg4419", resourceCulture);
            }
        }
        
        public static string msg4420 {
            get {
                return ResourceManager.GetString("msg4420", resourceCulture);
            }
        }
        
        public static string msg4421 {
            get {
                return ResourceManager.GetString("msg4421", resourceCulture);
            }
        }
        
        public static string msg4422 {
            get {
                return ResourceManager.GetString("msg4422", resourceCulture);
            }
        }
        
        public static string msg4423 {
            get {
                return ResourceManager.GetString("msg4423", resourceCulture);
            }
        }
        
        public static string msg4424 {
            get {
                return ResourceManager.GetString("msg4424", resourceCulture);
            }
        }
        
        public static string msg4425 {
            get {
                return ResourceManager.GetString("msg4425", resourceCulture);
            }
        }
        
        public static string msg4426 {
            get {
                return ResourceManager.GetString("msg4426", resourceCulture);
            }
        }
        
        public static string msg4427 {
            get {
                return ResourceManager.GetString("msg4427", resourceCulture);
            }
        }
        
        public static string msg4428 {
            get {
                return ResourceManager.GetString("msg4428", resourceCulture);
            }
        }
        
        public static string msg4429 {
            get {
                return ResourceManager.GetString("msg4429", resourceCulture);
            }
        }
        
        public static string msg4430 {
            get {
                return ResourceManager.GetString("msg4430", resourceCulture);
            }
        }
        
        public static string msg4431 {
            get {
                return ResourceManager.GetString("msg4431", resourceCulture);
            }
        }
        
        public static string msg4432 {
            get {
                return ResourceManager.GetString("msg4432", resourceCulture);
            }
        }
        
        public static string msg4433 {
            get {
                return ResourceManager.GetString("msg4433", resourceCulture);
            }
        }
        
        public static string msg4434 {
            get {
                return ResourceManager.GetString("msg4434", resourceCulture);
            }
        }
        
        public static string msg4435 {
            get {
                return ResourceManager.GetString("msg4435", resourceCulture);
            }
        }
        
        public static string msg4436 {
            get {
                return ResourceManager.GetString("msg4436", resourceCulture);
            }
        }
        
        public static string msg4437 {
            get {
                return ResourceManager.GetString("msg4437", resourceCulture);
            }
        }
        
        public static string msg4438 {
            get {
                return ResourceManager.GetString("msg4438", resourceCulture);
            }
        }
        
        public static string msg4439 {
            get {
                return ResourceManager.GetString("msg4439", resourceCulture);
            }
        }
        
        public static string msg4440 {
            get {
                return ResourceManager.GetString("msg4440", resourceCulture);
            }
        }
        
        public static string msg4441 {
            get {
                return ResourceManager.GetString("msg4441", resourceCulture);
            }
        }
        
        public static string msg4442 {
            get {
                return ResourceManager.GetString("msg4442", resourceCulture);
            }
        }
        
        public static string msg4443 {
            get {
                return ResourceManager.GetString("msg4443", resourceCulture);
            }
        }
        
        public static string msg4444 {
            get {
                return ResourceManager.GetString("msg4444", resourceCulture);
            }
        }
        
        public static string msg4445 {
            get {
                return ResourceManager.GetString("msg4445", resourceCulture);
            }
        }
        
        public static string msg4446 {
            get {
                return ResourceManager.GetString("msg4446", resourceCulture);
            }
        }
        
        public static string msg4447 {
            get {
                return ResourceManager.GetString("msg4447", resourceCulture);
            }
        }
        
        public static string msg4448 {
            get {
                return ResourceManager.GetString("msg4448", resourceCulture);
            }
        }
        
        public static string msg4449 {
            get {
                return ResourceManager.GetString("msg4449", resourceCulture);
            }
        }
        
        public static string msg4450 {
            get {
                return ResourceManager.GetString("msg4450", resourceCulture);
            }
        }
        
        public static string msg4451 {
            get {
                return ResourceManager.GetString("msg4451", resourceCulture);
            }
        }
        
        public static string msg4452 {
            get {
                return ResourceManager.GetString("msg4452", resourceCulture);
            }
        }
        
        public static string msg4453 {
            get {
                return ResourceManager.GetString("msg4453", resourceCulture);
            }
        }
        
        public static string msg4454 {
            get {
                return ResourceManager.GetString("msg4454", resourceCulture);
            }
        }
        
        public static string msg4455 {
            get {
                return ResourceManager.GetString("msg4455", resourceCulture);
            }
        }
        
        public static string msg4456 {
            get {
                return ResourceManager.GetString("msg4456", resourceCulture);
            }
        }
        
        public static string msg4510 {
            get {
                return ResourceManager.GetString("msg4510", resourceCulture);
            }
        }
        
        public static string msg4511 {
            get {
                return ResourceManager.GetString("msg4511", resourceCulture);
            }
        }
        
        public static string msg4512 {
            get {
                return ResourceManager.GetString("msg4512", resourceCulture);
            }
        }
        
        public static string msg4513 {
            get {
                return ResourceManager.GetString("msg4513", resourceCulture);
            }
        }
        
        public static string msg4514 {
            get {
                return ResourceManager.GetString("msg4514", resourceCulture);
            }
        }
        
        public static string msg4515 {
            get {
                return ResourceManager.GetString("msg4515", resourceCulture);
            }
        }
        
        public static string msg4516 {
            get {
                return ResourceManager.GetString("msg4516", resourceCulture);
            }
        }
        
        public static string msg4517 {
            get {
                return ResourceManager.GetString("msg4517", resourceCulture);
            }
        }
        
        public static string msg4518 {
            get {
                return ResourceManager.GetString("msg4518", resourceCulture);
            }
        }
        
        public static string msg4520 {
            get {
                return ResourceManager.GetString("msg4520", resourceCulture);
            }
        }
        
        public static string msg4521 {
            get {
                return ResourceManager.GetString("msg4521", resourceCulture);
            }
        }
        
        public static string msg4522 {
            get {
                return ResourceManager.GetString("msg4522", resourceCulture);
            }
        }
        
        public static string msg4524 {
            get {
                return ResourceManager.GetString("msg4524", resourceCulture);
            }
        }
        
        public static string msg4527 {
            get {
                return ResourceManager.GetString("msg4527", resourceCulture);
            }
        }
        
        public static string msg4528 {
            get {
                return ResourceManager.GetString("msg4528", resourceCulture);
            }
        }
        
        public static string msg4530 {
            get {
                return ResourceManager.GetString("msg4530", resourceCulture);
            }
        }
        
        public static string msg4531 {
            get {
                return ResourceManager.GetString("msg4531", resourceCulture);
            }
        }
        
        public static string msg4534 {
            get {
                return ResourceManager.GetString("msg4534", resourceCulture);
            }
        }
        
        public static string msg4535 {
            get {
                return ResourceManager.GetString("msg4535", resourceCulture);
            }
        }
        
        public static string msg4537 {
            get {
                return ResourceManager.GetString("msg4537", resourceCulture);
            }
        }
        
        public static string msg4539 {
            get {
                return ResourceManager.GetString("msg4539", resourceCulture);
            }
        }
        
        public static string msg4540 {
            get {
                return ResourceManager.GetString("msg4540", resourceCulture);
            }
        }
        
        public static string msg4541 {
            get {
                return ResourceManager.GetString("msg4541", resourceCulture);
            }
        }
        
        public static string msg4543 {
            get {
                return ResourceManager.GetString("msg4543", resourceCulture);
            }
        }
        
        public static string msg4544 {
            get {
                return ResourceManager.GetString("msg4544", resourceCulture);
            }
        }
        
        public static string msg4545 {
            get {
                return ResourceManager.GetString("msg4545", resourceCulture);
            }
        }
        
        public static string msg4548 {
            get {
                return ResourceManager.GetString("msg4548", resourceCulture);
            }
        }
        
        public static string msg4549 {
            get {
                return ResourceManager.GetString("msg4549", resourceCulture);
            }
        }
        
        public static string msg4550 {
            get {
                return ResourceManager.GetString("msg4550", resourceCulture);
            }
        }
        
        public static string msg4552 {
            get {
                return ResourceManager.GetString("msg4552", resourceCulture);
            }
        }
        
        public static string msg4555 {
            get {
                return ResourceManager.GetString("msg4555", resourceCulture);
            }
        }
        
        public static string msg4556 {
            get {
                return ResourceManager.GetString("msg4556", resourceCulture);
            }
        }
        
        public static string msg4557 {
            get {
                return ResourceManager.GetString("msg4557", resourceCulture);
            }
        }
        
        public static string msg4558 {
            get {
                return ResourceManager.GetString("msg4558", resourceCulture);
            }
        }
        
        public static string msg4559 {
            get {
                return ResourceManager.GetString("msg4559", resourceCulture);
            }
        }
        
        public static string msg4560 {
            get {
                return ResourceManager.GetString("msg4560", resourceCulture);
            }
        }
        
        public static string msg4561 {
            get {
                return ResourceManager.GetString("msg4561", resourceCulture);
            }
        }
        
        public static string msg4562 {
            get {
                return ResourceManager.GetString("msg4562", resourceCulture);
            }
        }
        
        public static string msg4563 {
            get {
                return ResourceManager.GetString("msg4563", resourceCulture);
            }
        }
        
        public static string msg4564 {
            get {
                return ResourceManager.GetString("msg4564", resourceCulture);
            }
        }
        
        public static string msg4565 {
            get {
                return ResourceManager.GetString("msg4565", resourceCulture);
            }
        }
        
        public static string msg4566 {
            get {
                return ResourceManager.GetString("msg4566", resourceCulture);
            }
        }
        
        public static string msg4567 {
            get {
                return ResourceManager.GetString("msg4567", resourceCulture);
            }
        }
        
        public static string msg4568 {
            get {
                return ResourceManager.GetString("msg4568", resourceCulture);
            }
        }
        
        public static string msg4569 {
            get {
                return ResourceManager.GetString("msg4569", resourceCulture);
            }
        }
        
        public static string msg4570 {
            get {
                return ResourceManager.GetString("msg4570", resourceCulture);
            }
        }
        
        public static string msg4571 {
            get {
                return ResourceManager.GetString("msg4571", resourceCulture);
            }
        }
        
        public static string msg4572 {
            get {
                return ResourceManager.GetString("msg4572", resourceCulture);
            }
        }
        
        public static string msg4573 {
            get {
                return ResourceManager.GetString("msg4573", resourceCulture);
            }
        }
        
        public static string msg4574 {
            get {
                return ResourceManager.GetString("msg4574", resourceCulture);
            }
        }
        
        public static string msg4575 {
            get {
                return ResourceManager.GetString("msg4575", resourceCulture);
            }
        }
        
        public static string msg4576 {
            get {
                return ResourceManager.GetString("msg4576", resourceCulture);
            }
        }
        
        public static string msg5002 {
            get {
                return ResourceManager.GetString("msg5002", resourceCulture);
            }
        }
        
        public static string msg5003 {
            get {
                return ResourceManager.GetString("msg5003", resourceCulture);
            }
        }
        
        public static string msg5004 {
            get {
                return ResourceManager.GetString("msg5004", resourceCulture);
            }
        }
        
        public static string msg5005 {
            get {
                return ResourceManager.GetString("msg5005", resourceCulture);
            }
        }
        
        public static string msg5006 {
            get {
                return ResourceManager.GetString("msg5006", resourceCulture);
            }
        }
        
        public static string msg5007 {
            get {
                return ResourceManager.GetString("msg5007", resourceCulture);
            }
        }
        
        public static string msg5010 {
            get {
                return ResourceManager.GetString("msg5010", resourceCulture);
            }
        }
        
        public static string msg5011 {
            get {
                return ResourceManager.GetString("msg5011", resourceCulture);
            }
        }
        
        public static string msg5014 {
            get {
                return ResourceManager.GetString("msg5014", resourceCulture);
            }
        }
        
        public static string msg5015 {
            get {
                return ResourceManager.GetString("msg5015", resourceCulture);
            }
        }
        
        public static string msg5016 {
            get {
                return ResourceManager.GetString("msg5016", resourceCulture);
            }
        }
        
        public static string msg5021 {
            get {
                return ResourceManager.GetString("msg5021", resourceCulture);
            }
        }
        
        public static string msg5023 {
            get {
                return ResourceManager.GetString("msg5023", resourceCulture);
            }
        }
        
        public static string msg5025 {
            get {
                return ResourceManager.GetString("msg5025", resourceCulture);
            }
        }
        
        public static string msg5026 {
            get {
                return ResourceManager.GetString("msg5026", resourceCulture);
            }
        }
        
        public static string msg5027 {
            get {
                return ResourceManager.GetString("msg5027", resourceCulture);
            }
        }
        
        public static string msg5028 {
            get {
                return ResourceManager.GetString("msg5028", resourceCulture);
            }
        }
        
        public static string msg5032 {
            get {
                return ResourceManager.GetString("msg5032", resourceCulture);
            }
        }
        
        public static string msg5033 {
            get {
                return ResourceManager.GetString("msg5033", resourceCulture);
            }
        }
        
        public static string msg5034 {
            get {
                return ResourceManager.GetString("msg5034", resourceCulture);
            }
        }
        
        public static string msg5035 {
            get {
                return ResourceManager.GetString("msg5035", resourceCulture);
            }
        }
        
        public static string msg5036 {
            get {
                return ResourceManager.GetString("msg5036", resourceCulture);
            }
        }
        
        public static string msg5037 {
            get {
                return ResourceManager.GetString("msg5037", resourceCulture);
            }
        }
        
        public static string msg5038 {
            get {
                return ResourceManager.GetString("msg5038", resourceCulture);
            }
        }
        
        public static string msg5039 {
            get {
                return ResourceManager.GetString("msg5039", resourceCulture);
            }
        }
        
        public static string msg5040 {
            get {
                return ResourceManager.GetString("msg5040", resourceCulture);
            }
        }
        
        public static string msg5052 {
            get {
                return ResourceManager.GetString("msg5052", resourceCulture);
            }
        }
        
        public static string msg5053 {
            get {
                return ResourceManager.GetString("msg5053", resourceCulture);
            }
        }
        
        public static string msg5061 {
            get {
                return ResourceManager.GetString("msg5061", resourceCulture);
            }
        }
        
        public static string msg5062 {
            get {
                return ResourceManager.GetString("msg5062", resourceCulture);
            }
        }
        
        public static string msg5063 {
            get {
                return ResourceManager.GetString("msg5063", resourceCulture);
            }
        }
        
        public static string msg5064 {
            get {
                return ResourceManager.GetString("msg5064", resourceCulture);
            }
        }
        
        public static string msg5065 {
            get {
                return ResourceManager.GetString("msg5065", resourceCulture);
            }
        }
        
        public static string msg5066 {
            get {
                return ResourceManager.GetString("msg5066", resourceCulture);
            }
        }
        
        public static string msg5067 {
            get {
                return ResourceManager.GetString("msg5067", resourceCulture);
            }
        }
        
        public static string msg5070 {
            get {
                return ResourceManager.GetString("msg5070", resourceCulture);
            }
        }
        
        public static string msg5071 {
            get {
                return ResourceManager.GetString("msg5071", resourceCulture);
            }
        }
        
        public static string msg5072 {
            get {
                return ResourceManager.GetString("msg5072", resourceCulture);
            }
        }
        
        public static string msg5073 {
            get {
                return ResourceManager.GetString("msg5073", resourceCulture);
            }
        }
        
        public static string msg5074 {
            get {
                return ResourceManager.GetString("msg5074", resourceCulture);
            }
        }
        
        public static string msg5075 {
            get {
                return ResourceManager.GetString("msg5075", resourceCulture);
            }
        }
        
        public static string msg5076 {
            get {
                return ResourceManager.GetString("msg5076", resourceCulture);
            }
        }
        
        public static string msg5077 {
            get {
                return ResourceManager.GetString("msg5077", resourceCulture);
            }
        }
        
        public static string msg5077_buttonName1 {
            get {
                return ResourceManager.GetString("msg5077_buttonName1", resourceCulture);
            }
        }
        
        public static string msg5080 {
            get {
                return ResourceManager.GetString("msg5080", resourceCulture);
            }
        }
        
        public static string msg5102 {
            get {
                return ResourceManager.GetString("msg5102", resourceCulture);
            }
        }
        
        public static string msg5104 {
            get {
                return ResourceManager.GetString("msg5104", resourceCulture);
            }
        }
        
        public static string msg5110 {
            get {
                return ResourceManager.GetString("msg5110", resourceCulture);
            }
        }
        
        public static string msg5113 {
            get {
                return ResourceManager.GetString("msg5113", resourceCulture);
            }
        }
        
        public static string msg5118 {
            get {
                return ResourceManager.GetString("msg5118", resourceCulture);
            }
        }
        
        public static string msg5120 {
            get {
                return ResourceManager.GetString("msg5120", resourceCulture);
            }
        }
        
        public static string msg5122 {
            get {
                return ResourceManager.GetString("msg5122", resourceCulture);
            }
        }
        
        public static string msg5123 {
            get {
                return ResourceManager.GetString("msg5123", resourceCulture);
            }
        }
        
        public static string msg5128 {
            get {
                return ResourceManager.GetString("msg5128", resourceCulture);
            }
        }
        
        public static string msg5129 {
            get {
                return ResourceManager.GetString("msg5129", resourceCulture);
            }
        }
        
        public static string msg5130 {
            get {
                return ResourceManager.GetString("msg5130", resourceCulture);
            }
        }
        
        public static string msg5131 {
            get {
                return ResourceManager.GetString("msg5131", resourceCulture);
            }
        }
        
        public static string msg5145 {
            get {
                return ResourceManager.GetString("msg5145", resourceCulture);
            }
        }
        
        public static string msg5146 {
            get {
                return ResourceManager.GetString("msg5146", resourceCulture);
            }
        }
        
        public static string msg5150 {
            get {
                return ResourceManager.GetString("msg5150", resourceCulture);
            }
        }
        
        public static string msg5161 {
            get {
                return ResourceManager.GetString("msg5161", resourceCulture);
            }
        }
        
        public static string msg5162 {
            get {
                return ResourceManager.GetString("msg5162", resourceCulture);
            }
        }
        
        public static string msg5164 {
            get {
                return ResourceManager.GetString("msg5164", resourceCulture);
            }
        }
        
        public static string msg5165 {
            get {
                return ResourceManager.GetString("msg5165", resourceCulture);
            }
        }
        
        public static string msg5166 {
            get {
                return ResourceManager.GetString("msg5166", resourceCulture);
            }
        }
        
        public static string msg5167 {
            get {
                return ResourceManager.GetString("msg5167", resourceCulture);
            }
        }
        
        public static string msg5168 {
            get {
                return ResourceManager.GetString("msg5168", resourceCulture);
            }
        }
        
        public static string msg5204 {
            get {
                return ResourceManager.GetString("msg5204", resourceCulture);
            }
        }
        
        public static string msg5205 {
            get {
                return ResourceManager.GetString("msg5205", resourceCulture);
            }
        }
        
        public static string msg5206 {
            get {
                return ResourceManager.GetString("msg5206", resourceCulture);
            }
        }
        
        public static string msg_5108 {
            get {
                return ResourceManager.GetString("msg_5108", resourceCulture);
            }
        }
    }
}
